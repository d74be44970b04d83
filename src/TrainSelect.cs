/*
 * Runs the train shop: it browses models, sells trains and stat upgrades for points kept under
 * Score, and rebuilds the wagon rows. Upgrade levels live under Svalue plus train index plus
 * slider index, and play and mag reload the sliders from those keys, so Global.TrainSelect must be
 * set before either runs. play also copies the sliders into Global, which is where the wagon count
 * for the driving scene comes from.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainSelect : MonoBehaviour {
	private static TrainSelect _instance;
	public Text Score;
	public GameObject[] trains;
	public GameObject[] panels;
	public GameObject[] title;
	public Text TrainNameText;
	public Text TrainCost;
	public GameObject buttonNext;
	public GameObject buttonPrev;
	public GameObject Play;
	public GameObject Buy;
	/// <summary>
	/// Ownership per model, where 1 means owned; LoadData refills it, and index 0 is always owned.
	/// </summary>
	public int[] trainmass;
	public Slider[] sliders;
	public Text[] money;
	/// <summary>
	/// Next price for each upgrade row, recomputed by mag and charged by buyUP.
	/// </summary>
	public float[] cost;
	public GameObject[] buybutton;
	public int shipspent = 0;
	public Slider Health;
	public Slider Speed;
	public Slider CountGun;
	public Slider Agility;
	private int[] trainCosts;
	private string[] trainNames;
	public bool IsAmazon;

	[Header("Магазин вагонов")]
	public Transform Tartgetparent;
	public System.Collections.Generic.List<TrainList> TrainsList;
	public GameObject TVagonPrefab;
	private int indexTrain;
	/// <summary>
	/// Cached copy of the Score preference for display; Start overwrites the default, and TrainList
	/// subtracts from it before saving it back.
	/// </summary>
	public int scoreadd = 1000000;
	public static TrainSelect Instance {
		
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<TrainSelect> ();
			}
			return _instance;
		
		}
	}


    public void Start()
    {
		// With IsAmazon set, the first launch zeroes the saved score once and records
		// IsFirstLaunch, so later launches keep the score.
		if (IsAmazon && PlayerPrefs.GetInt ("IsFirstLaunch") == 0) {
			PlayerPrefs.SetInt ("IsFirstLaunch", 1);
			PlayerPrefs.SetInt ("Score", 0);
		}

        trainCosts = new int[] {0, 3000, 8000, 17000, 20000};
        trainNames = new string[] {"Standart Train", "Sky Train", "Miracle Train", "Orange Train", "Modern Train"};
		cost = new float[money.Length];
		trainmass = new int[trains.Length];
		PlayerPrefs.SetInt("Train", 0);
		scoreadd = PlayerPrefs.GetInt ("Score", 0);
		Score.text = scoreadd.ToString ();

        for (int i = 0; i < sliders.Length; i++)
        {
			sliders[i].onValueChanged.AddListener( ( float a) =>
			{
				ValueChangeCheck();
			} );

         }

		// Opens on the train chosen last, hiding Prev on the first model and Next on the last.
		indexTrain =Global.TrainSelect;
		trains[indexTrain].SetActive(true);
		TrainCost.text = trainCosts[indexTrain].ToString();
		TrainNameText.text = trainNames[indexTrain];
		
		buttonNext.SetActive(true);
		buttonPrev.SetActive(true);
		if (indexTrain == 0) {
			buttonPrev.SetActive(false);
		}

		if (indexTrain == trains.Length - 1) {
			buttonNext.SetActive(false);
		}
		// play runs first to load ownership and slider values, then mag prices the upgrade rows
		// from the same keys.
		play ();
		mag ();
	}

	/// <summary>
	/// Copies stored values into Global. Ship fields come from Svalue keys by string concatenation:
	/// ship 1, field 2 reads Svalue12, the same key as train 1's third slider. Every train entry
	/// then gets the current slider values.
	/// </summary>
	public void SaveLocalData()
    {
        for (int i = 0; i < Global.ships.Length; i++)
        {
            Global.ships[i].boom = PlayerPrefs.GetFloat("Svalue" + i + 0, 0);
            Global.ships[i].damage = PlayerPrefs.GetFloat("Svalue" + i + 1, 0);
            Global.ships[i].range = PlayerPrefs.GetFloat("Svalue" + i + 2, 0); 
			Global.ships [i].bullettime = PlayerPrefs.GetFloat("Svalue" + i + 3, 0); 
        }
			for (int i = 0; i < trainmass.Length; i++) {
				Global.train [i].speed = sliders [0].value;
				Global.train [i].engine = sliders [1].value;
				Global.train [i].breakes = sliders [2].value;
				// The fourth slider sets vagoncount, which InitScript reads to decide how many
				// wagons to enable.
				Global.train [i].vagoncount = (int)sliders [3].value;
			}
    }
    private void LoadData()
    {
        // Reads store plus i for every model after the first; a missing key counts as not owned.
        for (int i = 1; i < trainmass.Length; i++)
        {
            trainmass[i] = PlayerPrefs.GetInt("store" + i, 0);
        }
			trainmass[0] = 1;
    }
    public void BuyShip()
    {
		// Charges the price of indexTrain, which Start, Next and Prev keep equal to
		// Global.TrainSelect, so the store key written below matches the model paid for.
		if (PlayerPrefs.GetInt("Score",0)>=trainCosts[indexTrain]) {
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - trainCosts [indexTrain]);
			scoreadd = PlayerPrefs.GetInt ("Score", 0);
			Score.text = scoreadd.ToString ();
			LANRIDORFlurry.Instance.pSetEventKeyVal ("BuyTrain", indexTrain.ToString ());
			PlayerPrefs.SetInt ("store" + Global.TrainSelect, 1);
			play ();
			mag ();
			FindObjectOfType<LanridorAppodealShow>().ShowAds();
		}
    }
    public void play()
    {
        LoadData();
        for (int i = 0; i < trains.Length; i++)
        {
            // Only the selected model changes the buttons: owned shows Play, while unowned locks
            // the sliders and shows Buy.
            if (trainmass[i]==1)
            {
                if (i == Global.TrainSelect)
                {
                    Buy.SetActive(false);
                    Play.SetActive(true);
                }
            }
            else
            {
                if (i == Global.TrainSelect)
                {
                    for (int j = 0; j < sliders.Length; j++)
                    { sliders[j].interactable = false; }
                    Buy.SetActive(true);
                    Play.SetActive(false);
                }
            }
        }
        for (int i = 0; i < sliders.Length; i++)
        {
            sliders[i].value = PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect+i, 0f);
        }
		// Old rows are destroyed and the list is replaced, so each call rebuilds the rows from
		// scratch.
		if (TrainsList.Count > 0) {
			for (int j = 0; j < TrainsList.Count; j++) {
				Destroy (TrainsList [j].gameObject);
			}
		}

		TrainsList=new System.Collections.Generic.List<TrainList>();


		// One row per unit of the last slider's value: value 3 builds rows 0 to 2. Each row reads
		// its level from Trainlist plus row plus train, and its price is 250 times one more than
		// that level.
		for (int i = 0; i < sliders [sliders.Length - 1].value; i++) {

			TrainsList.Add (Instantiate (TVagonPrefab).GetComponent<TrainList>());
			TrainsList [i].transform.parent=Tartgetparent;
			TrainsList [i].lvl=PlayerPrefs.GetInt("Trainlist"+i+Global.TrainSelect, 0);
			TrainsList[i].index=i;
			TrainsList [i].cost = 250 * (1 + TrainsList [i].lvl);
			TrainsList [i].Cost.text = TrainsList [i].cost.ToString ();
			TrainsList [i].Col.text = (15 + 3 * TrainsList [i].lvl).ToString ();
			if (TrainsList[i].lvl >= 5)
				TrainsList [i].Buybtn.SetActive (false);
			// Assigning parent keeps world scale, so local scale is reset to 1 under
			// Tartgetparent.
			TrainsList [i].gameObject.transform.localScale = new Vector3 (1, 1, 1);
		}
        // Upgrade buttons show only on an owned train and only for sliders below their maximum; an
        // unowned train clears every price label.
        if (trainmass[Global.TrainSelect] == 1)
        {
            for (int i = 0; i < sliders.Length; i++)
            {
                if (sliders[i].value < sliders[i].maxValue)
                {
                    buybutton[i].SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < sliders.Length; i++)
            {
                buybutton[i].SetActive(false);
                money[i].text = string.Empty;
            }
        }
				SaveLocalData ();
    }
    public void Next()
    {
        indexTrain++;
        TrainCost.text = trainCosts[indexTrain].ToString();
        TrainNameText.text = trainNames[indexTrain];
		
		PlayerPrefs.SetInt("Train", indexTrain);
		
		buttonPrev.SetActive(true);
		if (indexTrain == trains.Length - 1) {
			buttonNext.SetActive(false);
		}
		for (int i = 0; i < trains.Length; i++) {
			trains [i].SetActive (false);
		}
		trains [indexTrain].SetActive (true);

		// Play and Buy default to the unowned state and play then corrects them.
		// Global.TrainSelect is set first because mag and play read their keys by it.
		Play.SetActive (false);
		Buy.SetActive (true);
		Global.TrainSelect = indexTrain;
		Debug.Log (Global.TrainSelect);
		mag ();
		play ();
		for (int i = 0; i < sliders.Length; i++)
		    sliders [i].value = PlayerPrefs.GetFloat("Svalue" + indexTrain + i, 0);
    }
    public void buyUP(int i)
    {
				// Charges the price mag last computed for row i and stores one more level under
				// Svalue plus train plus row. play and mag then reload the slider from that key,
				// so the slider moves only through the preference.
				int price = (int)cost [i];
				if (PlayerPrefs.GetInt ("Score", 0) >= price) {
						PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - price);
						PlayerPrefs.SetFloat ("Svalue" + Global.TrainSelect + i, sliders [i].value + 1f);
						scoreadd = PlayerPrefs.GetInt ("Score", 0);
						Score.text = scoreadd.ToString ();
						play ();
						mag ();
						if (sliders [i].value == sliders [i].maxValue)
								buybutton [i].SetActive (false);

						LANRIDORFlurry.Instance.pSetEventKeyVal ("BuyUP", i.ToString ()); 
				}
	}
    public void Prev()
    {
        indexTrain--;
        TrainCost.text = trainCosts[indexTrain].ToString();
        TrainNameText.text = trainNames[indexTrain];

		PlayerPrefs.SetInt("Train", indexTrain);

		buttonNext.SetActive(true);
		if (indexTrain == 0) {
			buttonPrev.SetActive(false);
		}

		for (int i = 0; i < trains.Length; i++) {
			trains [i].SetActive (false);
		}
		Debug.Log ("indexTrain = " + indexTrain);
		trains [indexTrain].SetActive (true);
                
		
		Play.SetActive(false);
		Buy.SetActive(true);
		Global.TrainSelect = indexTrain;
		Debug.Log (Global.TrainSelect);
		if (PlayerPrefs.GetInt ("store", 0) >= 0) {
			mag ();
		}
		play();
		for (int i = 0; i < sliders.Length; i++)
		    sliders [i].value = PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0);
    }
    /// <summary>
    /// Prices each row from its stored level L as round((L+1)^0.25 raised to (L+1)/1.5, times 100).
    /// L 0 costs 100, L 1 costs 126 and L 2 costs 173.
    /// </summary>
    private void mag()
    {
        for (int i = 0; i < sliders.Length; i++)
        {
            sliders[i].value = PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0);
        }
        for (int j = 0; j < money.Length; j++)
        {
            int nextLevel = (int)PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + j, 0) + 1;
            float spent = Mathf.Round(Mathf.Pow(Mathf.Pow(nextLevel, 0.25f), nextLevel / 1.5f) * 100);
            cost[j] = spent;

            if (sliders[j].value < sliders[j].maxValue)
            {
                buybutton[j].SetActive(true);
                money[j].text = spent.ToString();
            }
            else
            {
                buybutton[j].SetActive(false);
                money[j].text = string.Empty;
            }
        }
    }

		public void ValueChangeCheck()
		{
	}
}
