/*
 * One wagon row in the shop: a click buys the next capacity level when the saved Score covers the
 * cost, and it updates TrainSelect's balance and the saved level.
 */
using UnityEngine;
using UnityEngine.UI;
public class TrainList : MonoBehaviour {

	public Text Col;
	public Text Cost;
	public float cost;
	public int lvl;
	public int index;
	public GameObject Buybtn;
	public void Load(){
	}

	public void OnClick(){
		if (PlayerPrefs.GetInt("Score",0)>=cost) {
			lvl++;
			TrainSelect.Instance.scoreadd-=(int)cost;
			// Each level adds 250 to the price and 3 to capacity, so at lvl 1 the next step costs
			// 500 and capacity shows 18. The button hides at level 5.
			cost = 250 * (1 + lvl);
			TrainSelect.Instance.Score.text = TrainSelect.Instance.scoreadd.ToString();
			PlayerPrefs.SetInt("Score",TrainSelect.Instance.scoreadd);
			PlayerPrefs.SetInt("Trainlist"+index+Global.TrainSelect, lvl);
			Col.text = (15 + 3 * lvl).ToString();
			Cost.text = cost.ToString();
			if(lvl>=5)
				Buybtn.SetActive(false);
		}
	}
}
