/*
 * Upgrade panel for the engine (type 1) or brakes (type 2). Awake shows the balance from the
 * Score key and loads the saved level, Buy spends points and raises it, and Update dims
 * the button and sizes the bar.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShopPanel : MonoBehaviour {
	public Image indicator;
	public int type=0;
	public int ind = 0;
	public GameObject btnBuy;
	public GameObject TextS;
	void Awake () {
		GameObject.Find("TextScore").GetComponent<Text>().text = "$" + PlayerPrefs.GetInt ("Score");
		if (type == 1)
			ind = PlayerPrefs.GetInt ("TrainEngine");
		else if(type == 2)
			ind = PlayerPrefs.GetInt ("TrainBrakes");
	}

	public void Buy(){
		if (type == 1) {
			// Engine steps cost 100 and brake steps cost 200. Each step adds 10 and is capped at
			// 100, so ten purchases fill the bar.
			if (ind < 100 && PlayerPrefs.GetInt ("Score") >= 100) {
				PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score") - 100);
				ind += 10;if (ind > 100)
					ind = 100;
				PlayerPrefs.SetInt ("TrainEngine", ind);
				GameObject.Find("TextScore").GetComponent<Text>().text = "$" + PlayerPrefs.GetInt ("Score");
			}
		} else if(type == 2 && ind < 100 && PlayerPrefs.GetInt ("Score") >= 200) {
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score") - 200);
			ind += 10;if (ind > 100)
				ind = 100;
			PlayerPrefs.SetInt ("TrainBrakes", ind);
			GameObject.Find("TextScore").GetComponent<Text>().text = "$" + PlayerPrefs.GetInt ("Score");
		}
	}
	// Update is called once per frame
	void Update () {
		// Dimmed to one-third alpha when maxed or when the points left are under the step's price. The bar width
		// follows ind/100, so 40 gives 0.4.
		if (ind >= 100) {
			btnBuy.GetComponent<Image> ().color =  new Color (1, 1, 1, 0.333f);
		} else if (PlayerPrefs.GetInt ("Score") < (type == 2 ? 200 : 100)) {
			btnBuy.GetComponent<Image> ().color =  new Color (1, 1, 1, 0.333f);
		} else {
			btnBuy.GetComponent<Image> ().color = new Color (1, 1, 1, 1f);
		}
		indicator.transform.localScale = new Vector3(ind/100f, 1, 1);

	}
}
