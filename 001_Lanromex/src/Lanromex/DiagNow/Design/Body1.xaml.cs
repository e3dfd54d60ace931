/*
 * Label subtype that adds nothing beyond an empty constructor.
 */
#nullable enable
namespace Lanromex.DiagNow.Design;

public class Body1 : Label
{
	public Body1()
	{
	}
}
