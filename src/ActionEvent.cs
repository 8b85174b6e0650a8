/*
 * Kinds of user action on a business object, with fixed numeric values.
 */
namespace GALREVAN.IndicatorService.Entities;

public enum ActionEvent
{
     List = 0,
     View = 3,
     Read = 7,
     Insert = 13,
     Modify = 17,
     Delete = 64,
     Others = 128
}
