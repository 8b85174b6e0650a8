#:project ../src
#:property PublishAot=false
/*
 * A caller's use: creates the index from IndicatorEntity's mapping and indexes one record.
 */
using GALREVAN.IndicatorService.Entities;
using System;
using System.Text;
using Elasticsearch.Net;
using Nest;

// InMemoryConnection stands in for an Elasticsearch node.
var client = new ElasticClient(new ConnectionSettings(new InMemoryConnection())
    .DefaultIndex("indicators").DisableDirectStreaming());
var entity = new IndicatorEntity
{
    Id = Guid.NewGuid(), EventType = "view", Action = ActionEvent.View,
    MetadataValues = new() { new() { Key = "color", Value = "red" } }
};
foreach (var call in new[]
{
    client.Indices.Create("indicators", c => c.Map<IndicatorEntity>(m => m.AutoMap())).ApiCall,
    client.IndexDocument(entity).ApiCall
})
    Console.WriteLine($"{call.HttpMethod} {call.Uri.AbsolutePath}\n{Encoding.UTF8.GetString(call.RequestBodyInBytes)}");
