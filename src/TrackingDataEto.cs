using GALREVAN.Framework.Entities.Metadata;
using System;
using System.Collections.Generic;

namespace GALREVAN.IndicatorService.Entities;

// Tracking Data class : Event Transfer Object
public record TrackingDataEto(
	Guid ApplicationId,
	Guid EventId,
	string EventType,
	Guid ActorId,
	string? ActorName,
	string ModuleName,
	ActionEvent? Action,
	string? ObjectType,
	string? ObjectId,
	string? ObjectName,
	List<MetadataValue>? MetadataValues,
	DateTime CreationDate
	);
