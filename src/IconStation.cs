/*
 * Shows a name on a TextMesh, turning each backslash into a line break.
 */
using UnityEngine;

public class IconStation : MonoBehaviour
{
	public TextMesh text;
	private string[] lines;
	public void SetName(string n)
	{
		text.text = null;
		lines = n.Split('\\');
		for (int i = 0; i < lines.Length; i++)
		{
			text.text += lines[i] + '\n';
		}
	}
	
}
