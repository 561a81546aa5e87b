/// <summary>
/// Class with no members beyond an empty public parameterless constructor.
/// </summary>
internal class EmptyType
{
	public EmptyType()
	{
	}
}
