/*
 * Tests of IndicatorEntity's mapping and indexing and of the TrackingDataEto event.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Elasticsearch.Net;
using Nest;
using Xunit;

namespace GALREVAN.IndicatorService.Entities.Tests;

/// <summary>
/// Each test reads the request captured in ApiCall rather than a reply, since the in-memory
/// connection sends nothing; DisableDirectStreaming is what keeps RequestBodyInBytes filled.
/// </summary>
public class IndicatorTests
{
    // InMemoryConnection stands in for an Elasticsearch node.
    private readonly ElasticClient _client = new(new ConnectionSettings(new InMemoryConnection())
        .DefaultIndex("indicators").DisableDirectStreaming());

    [Fact]
    public void IndexesByIdWithActionNumberAndMetadata()
    {
        var entity = new IndicatorEntity
        {
            Id = Guid.NewGuid(), Action = ActionEvent.Modify,
            MetadataValues = new() { new() { Key = "color", Value = "red" } }
        };
        var call = _client.IndexDocument(entity).ApiCall;
        var body = Encoding.UTF8.GetString(call.RequestBodyInBytes);
        // The document id in the path comes from entity.Id, and the index comes from the client's
        // default index.
        Assert.Equal($"/indicators/_doc/{entity.Id}", call.Uri.AbsolutePath);
        // The enum value is expected as its number, not its name.
        Assert.Contains("\"action\":17", body);
        Assert.Contains("\"key\":\"color\",\"value\":\"red\"", body);
    }

    [Fact]
    public void TrackingEventRoundTripsThroughJson()
    {
        var eto = new TrackingDataEto(Guid.NewGuid(), Guid.NewGuid(), "t", Guid.NewGuid(), "a", "m", ActionEvent.Delete,
            "o", "1", "n", new() { new() { Key = "color", Value = "red" } }, DateTime.UtcNow);
        var back = JsonSerializer.Deserialize<TrackingDataEto>(JsonSerializer.Serialize(eto))!;
        // Record equality compares the list by reference, so back's own list is put into the copy
        // and the list's contents are checked separately below.
        Assert.Equal(eto with { MetadataValues = back.MetadataValues }, back);
        var meta = back.MetadataValues![0];
        Assert.Equal(("color", "red"), (meta.Key, meta.Value));
    }

    [Fact]
    public void MapsActionAsIntegerAndMetadataAsNested()
    {
        var call = _client.Indices.Create("indicators", c => c.Map<IndicatorEntity>(m => m.AutoMap())).ApiCall;
        // Property names are expected in camelCase, as NEST infers them.
        var map = JsonNode.Parse(call.RequestBodyInBytes)!["mappings"]!["properties"]!;
        Assert.Equal("integer", (string?)map["action"]!["type"]);
        var meta = map["metadataValues"]!;
        // A nested mapping keeps each key paired with its own value in queries.
        Assert.Equal("nested", (string?)meta["type"]);
        Assert.NotNull(meta["properties"]!["key"]);
    }
}
