/*
 * Stand-in for GALREVAN.Framework's MetadataValue: one metadata value of a tracked action.
 */
namespace GALREVAN.Framework.Entities.Metadata;

public class MetadataValue
{
    public string Key { get; set; } = "";
    public string? Value { get; set; }
}
