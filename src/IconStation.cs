using UnityEngine;

public class IconStation : MonoBehaviour
{
	public TextMesh text;
	private string[] s;
	public void SetName(string n)
	{
		text.text = null;
		s = n.Split('\\');
		for (int i = 0; i < s.Length; i++)
		{
			text.text += s[i] + '\n';
		}
	}
	
}
