#nullable enable
namespace Lanromex.DiagNow.Design;

/// <summary>
/// Typed label; its look comes from a style targeting this type.
/// </summary>
public class Title2 : Label
{
	public Title2()
	{
	}
}
