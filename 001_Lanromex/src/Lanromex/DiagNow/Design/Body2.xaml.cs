/*
 * Label subtype with no members beyond an empty constructor.
 */
#nullable enable
namespace Lanromex.DiagNow.Design;

public class Body2 : Label
{
	public Body2()
	{
	}
}
