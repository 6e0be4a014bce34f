/*
 * Awards and shows the rewards for a won game when the panel starts, then saves. Arena mode
 * displays and adds the PVP amounts set on the component. Other games look up a coin bonus by
 * crrStage and compute a gem bonus. A first clear, tracked in GameManager.bonusStage, doubles the
 * coins and uses larger gem formulas. Both paths add to the GameManager totals before SaveAllGame
 * runs, and the buttons reload the gameplay or shop loading scenes.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class SystemWinController : MonoBehaviour
{
	public int crrStage;
    public int countKillE;
	public tk2dTextMesh textMeshStage;
	public tk2dTextMesh textMeshGem;
    public tk2dTextMesh textMeshGemDrop;
	public tk2dTextMesh textMeshCoin;
	public tk2dTextMesh textMeshCoinDrop;
    public tk2dTextMesh textMeshKill;
   
	public GameObject btnNext;
	public GameObject btnReplay;

	int _bnsCoin;
	int _bnsGem;
    int _bnsCoinVIP;
    int HesoVip;

    public int gemPVP, coinPVP;


	/// <summary>
	/// One entry per crrStage: 130 normal stages in rows of ten, followed by 13 boss entries, so
	/// valid indexes are 0–142.
	/// </summary>
	int[] bonusCoin = new int[]{
		 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 2500, 
		 2000, 2200, 2400, 2600, 2800, 3000, 3200, 3400, 3600, 5000, 
		 4000, 4200, 4500, 4600, 4800, 5000, 5200, 5400, 5600, 8000, 
		 6000, 6200, 6500, 6500, 6800, 7000, 7200, 7400, 7600, 12000, 
		 8000, 8200, 8500, 8800, 9000, 9200, 9200, 9500, 9500, 18000, 
		 10000, 10500, 11000, 11500, 12000, 12500, 13000, 14000, 15000, 25000, 
		 16000, 16000, 17000, 17000, 18000, 18000, 19000, 19000, 20000, 35000, 
		 20000, 21000, 22000, 23000, 24000, 25000, 26000, 27000, 28000, 50000, 
		 30000, 31000, 32000, 33000, 34000, 35000, 36000, 37000, 38000, 80000, 
		 40000, 41000, 42000, 43000, 44000, 45000, 46000, 47000, 48000, 120000,
		 50000, 52000, 54000, 56000, 58000, 60000, 62000, 64000, 66000, 150000,
		 70000, 72000, 74000, 76000, 78000, 80000, 82000, 84000, 86000, 200000,
		 80000, 82000, 84000, 86000, 88000, 90000, 92000, 94000, 96000, 250000,

        //boss1 - 6
        6000, 12000, 18000, 25000, 36000, 50000,

        //boss7 - 13
        75000, 120000, 160000, 240000, 300000, 400000, 550000

    };

	/// <summary>
	/// Used for boss stages only, indexed by crrStage minus 130.
	/// </summary>
	int[] bonusGem = new int[]{
		40, 60, 100, 140, 180, 240, 300, 400, 520, 650, 800, 1000, 1500
    };

	void Start()
	{
        if (GameManager.isArena)
        {
            btnNext.SetActive(false);
            btnReplay.SetActive(false);

            textMeshStage.text = "PVP Battle Complete";
            textMeshCoin.text = coinPVP.ToString();
            textMeshCoin.Commit();
            textMeshCoinDrop.text = "(+0)";
            textMeshCoinDrop.Commit();
            textMeshGem.text = gemPVP.ToString();
            textMeshGem.Commit();
            textMeshGemDrop.text = "(+0)";
            textMeshGemDrop.Commit();
            textMeshKill.text = countKillE.ToString();
            textMeshKill.ToString();


            GameManager.totalCoin += coinPVP;

            // PVP gems are added only when below 1000, while coins are always added in full.
            if (gemPVP < 1000)
            {
                GameManager.totalGem += gemPVP;
            }
        }
        else
        {
            // Next is hidden from index 129, the last normal stage, onward, so OnclickNext is
            // reachable only for indexes 0–128.
            if (crrStage >= 129)
            {
                btnNext.SetActive(false);
            }

            if (crrStage < 130)
            {
                textMeshStage.text = "Stage " + (crrStage + 1) + " Complete";
            }
            else if (crrStage < 143)
            {
                textMeshStage.text = "Boss " + (crrStage - 129) + " Complete";
            }
            textMeshStage.Commit();

            if (GameManager.bonusStage[crrStage] == 0) //  bonusStage[crstage] == 0 là pass lần đầu.
            {
                _bnsCoin = bonusCoin[crrStage] * 2; //tiền thưởng cho lần đầu tiên pass thì gấp đôi còn lần sau thì chia 2.

                if (crrStage < 130)
                {
                    // chiaNguyen is the 1-based group of ten. Index 19 (the tenth stage of its
                    // group) gives chiaNguyen 2 and 15 + 30·2 = 75 gems, while index 12 gives 15 +
                    // 10·1 = 25.
                    int chiaNguyen = crrStage / 10 + 1;
                    if ((crrStage + 1) % 10 == 0)
                    {
                        _bnsGem = 15 + 30 * chiaNguyen;
                    }
                    else
                    {
                        _bnsGem = 15 + 10 * (chiaNguyen - 1);
                    }
                }
                else
                {
                    _bnsGem = bonusGem[crrStage - 130];
                }
                // Incrementing the flag sends every later win of this stage down the repeat
                // branch.
                GameManager.bonusStage[crrStage]++;
            }
            else
            {
                // On a repeat clear, integer division halves the coins (2500 becomes 1250). Index
                // 19 then gives 5 + 2·2 = 9 gems and index 12 gives 3 + 2 = 5, while bosses get a
                // tenth of their first-clear gems (40 becomes 4).
                _bnsCoin = bonusCoin[crrStage] / 2;
                if (crrStage < 130)
                {
                    int chiaNguyen = crrStage / 10 + 1;
                    if ((crrStage + 1) % 10 == 0)
                    {
                        _bnsGem = 5 + chiaNguyen * 2;
                    }
                    else
                    {
                        _bnsGem = 3 + chiaNguyen;
                    }
                }
                else
                {
                    _bnsGem = bonusGem[crrStage - 130] / 10;
                }
            }
            GameManager.totalCoin += _bnsCoin;
            GameManager.totalGem += _bnsGem;


            textMeshCoin.text = _bnsCoin.ToString();
            textMeshCoin.Commit();
            // The drop amounts are shown next to the bonus but are not added to the totals here.
            textMeshCoinDrop.text = "(+" + GameManager.coinDrop + ")";
            textMeshCoinDrop.Commit();
            textMeshGem.text = _bnsGem.ToString();
            textMeshGem.Commit();
            textMeshGemDrop.text = "(+" + GameManager.gemDrop + ")";
            textMeshGemDrop.Commit();
            textMeshKill.text = countKillE.ToString();
            textMeshKill.ToString();


            if (GameManager.Tutorial == 1)
            {
                btnReplay.SetActive(false);
                btnNext.SetActive(false);
            }
        }
		// Saving after both branches stores the added rewards and the bonusStage update together.
		SaveGameController.SaveAllGame ();
	}

	void OnclickReplay()
	{
        AudioController.Instance.SoundButtonAll();

		GameManager.stage = crrStage;
        SceneManager.LoadScene("LoadingGamePlay");
	}

	void OnclickNext()
	{
        AudioController.Instance.SoundButtonAll();

		// Next plays the stage at the following index.
		GameManager.stage = crrStage + 1;
        SceneManager.LoadScene("LoadingGamePlay");
	}

	void OnclickHome()
	{
        AudioController.Instance.SoundButtonAll();

		SceneManager.LoadScene("LoadingShop");	
	}
}
