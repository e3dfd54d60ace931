/*
 * Declares format, software type and response length options for comms models.
 */
#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public enum Format
  {
    Int32,
    Int64,
  }

  public enum SoftwareType
  {
    Array,
  }

  public enum ResponseLengthType
  {
    Integer,
  }
}
