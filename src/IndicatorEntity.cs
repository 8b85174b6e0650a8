/*
 * Search-index record of one user action on a business object; NEST attributes shape its
 * Elasticsearch mapping.
 */
using GALREVAN.Framework.Entities.Metadata;
using System;
using System.Collections.Generic;
using Nest;

namespace GALREVAN.IndicatorService.Entities;

/// <summary>
/// IdProperty makes Id the document id, so indexing the same Id again replaces the stored record.
/// </summary>
[ElasticsearchType(RelationName = "indicator", IdProperty = nameof(Id))]
public class IndicatorEntity
{
    public Guid Id { get; set; }
    public string EventType { get; set; }
    public Guid ActorId { get; set; }
    public string? ActorName { get; set; }
    public string? ModuleId { get; set; }
    public string? ModuleName { get; set; }

    public ActionEvent? Action { get; set; }
    public string? ObjectType { get; set; }
    public string? ObjectId { get; set; }
    public string? ObjectName { get; set; }

    /// <summary>
    /// Nested mapping keeps each metadata value's fields together, so a query matches within one
    /// item.
    /// </summary>
    [Nested]
    public List<MetadataValue>? MetadataValues { get; set; }

    public DateTime CreatedOnDate { get; set; }
    public Guid CreatedByUserId { get; set; }
    public DateTime LastModifiedOnDate { get; set; }
    public Guid LastModifiedByUserId { get; set; }
}
