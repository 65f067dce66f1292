/// <summary>
/// Shows a term's string on a text mesh; a term the string table does not hold shows as itself.
/// </summary>
public class LocalizationManager
{
	public static readonly LocalizationManager Instance = new LocalizationManager();

	public void SetText(TextMeshPlus mesh, string term)
	{
		mesh.SetTerm(term);
	}

	public void SetText(tk2dTextMesh mesh, string term)
	{
		mesh.text = Localize.text(term);
	}
}
