/*
 * Levels for a measured value: negative below, zero normal, positive above thresholds.
 */
namespace GALREVAN.IndicatorService.Entities;

public enum ThresholdStatus
{
    BelowMin = -2,
    BelowThresholdMin = -1,
    Normal = 0,
    AboveThresholdMax = 1,
    AboveMax = 2
}
