/*
 * FileRequest writes the cast value to header byte 0; Open is 1.
 */
namespace Lanromex.Jalrenor.Comms.OpenXC.Enumerations
{
    public enum FileOperation
    {
        Open = 1,
        Seek,
        Read,
        Write,
        Close,
        Delete
    }
}
