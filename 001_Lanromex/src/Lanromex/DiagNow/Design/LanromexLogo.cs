/*
 * Declares an Image subclass whose empty constructor adds nothing to Image.
 */
namespace Lanromex.DiagNow.Design;

public class LanromexLogo : Image
{
    public LanromexLogo()
    {
    }
}
