/*
 * Tests of indexing an IndicatorEntity and of the TrackingDataEto event.
 */
using GALREVAN.Framework.Entities.Metadata;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Elasticsearch.Net;
using Nest;
using Xunit;

namespace GALREVAN.IndicatorService.Entities.Tests;

public class IndicatorTests
{
    // InMemoryConnection stands in for an Elasticsearch node.
    private readonly ElasticClient _client = new(new ConnectionSettings(new InMemoryConnection())
        .DefaultIndex("indicators").DisableDirectStreaming());

    private static List<MetadataValue> Metadata() => new() { new() { Key = "color", Value = "red" } };

    [Fact]
    public void IndexesByIdWithActionNumberAndMetadata()
    {
        var entity = new IndicatorEntity { Id = Guid.NewGuid(), EventType = "t", Action = ActionEvent.Modify, MetadataValues = Metadata() };
        var call = _client.IndexDocument(entity).ApiCall;
        var body = Encoding.UTF8.GetString(call.RequestBodyInBytes);
        Assert.Equal($"/indicators/_doc/{entity.Id}", call.Uri.AbsolutePath);
        Assert.Contains("\"action\":17", body);
        Assert.Contains("\"key\":\"color\",\"value\":\"red\"", body);
    }

    [Fact]
    public void TrackingEventRoundTripsThroughJson()
    {
        var eto = new TrackingDataEto(Guid.NewGuid(), Guid.NewGuid(), "t", Guid.NewGuid(), "ann", "m",
            ActionEvent.Delete, "order", "1", "first", Metadata(), DateTime.UtcNow);
        var back = JsonSerializer.Deserialize<TrackingDataEto>(JsonSerializer.Serialize(eto))!;
        Assert.Equal(eto with { MetadataValues = back.MetadataValues }, back);
        Assert.Equal(("color", "red"), (back.MetadataValues![0].Key, back.MetadataValues[0].Value));
    }

    [Fact]
    public void MapsActionAsIntegerAndMetadataAsNested()
    {
        var call = _client.Indices.Create("indicators", c => c.Map<IndicatorEntity>(m => m.AutoMap())).ApiCall;
        var map = JsonNode.Parse(call.RequestBodyInBytes)!["mappings"]!["properties"]!;
        Assert.Equal("integer", (string?)map["action"]!["type"]);
        Assert.Equal("nested", (string?)map["metadataValues"]!["type"]);
        Assert.NotNull(map["metadataValues"]!["properties"]!["key"]);
    }
}
