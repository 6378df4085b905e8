/*
 * Sets up a level for the chosen achievement and, when asked, judges whether the run met that
 * achievement's goals and opens the matching end menu. Start reads the achievement number from
 * Constants and fetches GameLogics and CarCollisionTester from the vehicle object named by
 * Constants.currentVehicleName. It then sets the waypoint limit and switches terrain pieces on or
 * off. checkIfCompleted calls checkAcheivement, which reads hud and collisionInfo; on failure the
 * message helpers fill rows of LostConditions with ticks and crosses before the lost menu opens.
 * Start must run first, since collisionInfo and the zero-based index come from it.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelLogicV2 : MonoBehaviour
{
    public GameObject completedMenu;
    public GameObject inCompleteMenu;
    public UILabel completeText;
    public UILabel compliment;
    public UILabel inCompleteText;
    /// <summary>
    /// Start sets this to true; checkIfCompleted overwrites it with the result of checkAcheivement.
    /// </summary>
    public bool acheivementCompleted;
    /// <summary>
    /// Zero-based copy of Constants.currentAcheivementNumber, used to index Constants.Achievements.
    /// checkAcheivement switches on the one-based Constants value instead.
    /// </summary>
    public int currentAcheivementNumber;
    /// <summary>
    /// checkIfCompleted picks only from indices 0 to 2, so the array needs at least three entries.
    /// </summary>
    public string[] compliments;
    public HUDValues hud;
    public CarCollisionTester collisionInfo;
    public GameLogics gameLogic;
    public GameObject Ground2;
    public GameObject Patch3;
    public GameObject Ground3;
    public GameObject Patch4;
    public GameObject Ground4;
    public GameObject Patch5;
    public GameObject Ground5;
    public GameObject Patch6;
    public GameObject Ground6;
    /// <summary>
    /// Start reads indices 0, 1 and 3 and never index 2, so the array needs at least four entries.
    /// </summary>
    public int[] wayPointAdditions;
    public UISprite WonBadge;
    public UISprite LostBadge;
    public GameObject EmptyMsg;
    /// <summary>
    /// Condition rows shown on the lost menu. Each needs a child "Sprite" with a UISprite and a
    /// child "Label" with a UILabel. The helpers fill up to the first four rows.
    /// </summary>
    public GameObject[] LostConditions;
    public string TickSpriteName = "tick-box";
    public string CrossSpriteName = "cross-box";

    public virtual void Start()
    {
        // Both lookups search for the vehicle object by name. If nothing has that name, Find
        // returns null and the GetComponent call throws.
        gameLogic = (GameLogics)GameObject.Find(Constants.currentVehicleName).GetComponent(typeof(GameLogics));
        collisionInfo = (CarCollisionTester)GameObject.Find(Constants.currentVehicleName).GetComponent(typeof(CarCollisionTester));

        // Defaults to completed until checkIfCompleted evaluates the run.
        acheivementCompleted = true;
        // Example: a Constants value of 6 gives index 5, which falls in the second band below. A
        // Constants value of 0 gives -1, which matches no band.
        currentAcheivementNumber = Constants.currentAcheivementNumber - 1;

        // An index outside 0 to 25 matches no branch, so maxWayPoint and every terrain object keep
        // their scene values.
        if (currentAcheivementNumber >= 0 && currentAcheivementNumber <= 4)
        {
            // Indices 0 to 4 use the first waypoint limit and enable only Ground3 and Patch3 among
            // these pieces.
            gameLogic.maxWayPoint = wayPointAdditions[0];

            Ground2.SetActive(false);
            Ground3.SetActive(true);
            Patch3.SetActive(true);
            Ground4.SetActive(false);
            Patch4.SetActive(false);
            Ground5.SetActive(false);
            Patch5.SetActive(false);
            Ground6.SetActive(false);
            Patch6.SetActive(false);
        }
        else if (currentAcheivementNumber >= 5 && currentAcheivementNumber <= 10)
        {
            // Indices 5 to 10 keep Patch3 on and add Ground4 and Patch4, while Ground3 is turned
            // off.
            gameLogic.maxWayPoint = wayPointAdditions[1];

            Ground2.SetActive(false);
            Ground3.SetActive(false);
            Patch3.SetActive(true);
            Ground4.SetActive(true);
            Patch4.SetActive(true);
            Ground5.SetActive(false);
            Patch5.SetActive(false);
            Ground6.SetActive(false);
            Patch6.SetActive(false);
        }
        else if (currentAcheivementNumber >= 11 && currentAcheivementNumber <= 25)
        {
            // Indices 11 to 25 read wayPointAdditions[3]. Patch3 through Patch6 are all on, and
            // Ground6 is the only ground left active.
            gameLogic.maxWayPoint = wayPointAdditions[3];

            Ground2.SetActive(false);
            Ground3.SetActive(false);
            Patch3.SetActive(true);
            Ground4.SetActive(false);
            Patch4.SetActive(true);
            Ground5.SetActive(false);
            Patch5.SetActive(true);
            Ground6.SetActive(true);
            Patch6.SetActive(true);
        }
    }

    public virtual void checkIfCompleted()
    {
        // The result is stored in the field as well as branched on here.
        acheivementCompleted = checkAcheivement();

        if (acheivementCompleted)
        {
            // With int arguments the upper bound is exclusive, so the pick is 0, 1 or 2.
            compliment.text = compliments[UnityEngine.Random.RandomRange(0, 3)];
            completeText.text = "You have earned ";
            // Uses the zero-based index. Example: Constants value 1 reads Achievements[0].
            completeText.text = completeText.text + " '" + Constants.Achievements[currentAcheivementNumber] + "'";
            // The won badge copies whatever sprite the HUD badge currently shows.
            WonBadge.spriteName = hud.badgeSprite.spriteName;
            completedMenu.SetActive(true);

            // GetInt returns 0 when the key is absent. The stored value only ever rises: if 7 is
            // stored, completing 5 leaves 7, and completing 9 stores 9.
            int playerAcheivements = PlayerPrefs.GetInt("AcheivementsCompleted");
            if (playerAcheivements < Constants.currentAcheivementNumber) 
                PlayerPrefs.SetInt("AcheivementsCompleted", Constants.currentAcheivementNumber); 
        }
        else
        {
            // On this path checkAcheivement has already filled the condition rows before the menu
            // is shown.
            LostBadge.spriteName = hud.badgeSprite.spriteName;
            inCompleteMenu.SetActive(true);
        }
    }

    public virtual bool checkAcheivement()
    {
        // Vehicle goals compare this name against exact strings. The label shown to the player can
        // differ from the name tested, as with "Lambor Sprint".
        string vehicle = Constants.currentVehicleName;

        // Switches on the one-based number. Values 1, 2 and anything outside 3 to 25 reach default
        // and count as completed without touching the rows. Each case returns true as soon as all
        // its goals hold. Otherwise it shows every goal with its own pass or fail mark and returns
        // false.
        switch (Constants.currentAcheivementNumber)
        {
            case 3:
                // Case 3 passes false to the row. That matches the state here, because this line
                // is only reached when minorColls is not zero.
                if (collisionInfo.minorColls == 0) return true;
                OneMsgUI("Full passengers power", false);
                return false;

            case 4:
                if (hud.life >= 2) return true;
                OneMsgUI("2x lives remaining", false);
                return false;

            case 5:
                if (collisionInfo.minorColls == 0 && hud.life >= 2) return true;
                // Example: minorColls 0 and life 1 gives a tick in row 0 and a cross in row 1.
                TwoMsgUI("Full passengers power", collisionInfo.minorColls == 0, "2x Lives Remaining", hud.life >= 2);
                return false;

            case 6:
                if (collisionInfo.minorColls == 0 && hud.life >= 3) return true;
                TwoMsgUI("Full passengers power", collisionInfo.minorColls == 0, "3x Lives Remaining", hud.life >= 3);
                return false;

            case 7:
                if (collisionInfo.minorColls == 0 && hud.gem >= 120) return true;
                TwoMsgUI("Full passengers power", collisionInfo.minorColls == 0, "120 Gems in count", hud.gem >= 120);
                return false;

            case 8:
                if (hud.life >= 2 && hud.gem >= 140) return true;
                TwoMsgUI("2x Lives Remaining", hud.life >= 2, "140 Gems in count", hud.gem >= 140);
                return false;

            case 9:
                if (hud.life >= 2 && hud.gem >= 160 && collisionInfo.minorColls == 0) return true;
                ThreeMsgUI("2x Lives Remaining", hud.life >= 2, "160 Gems in count", hud.gem >= 160, "Full passengers power", collisionInfo.minorColls == 0);
                return false;

            case 10:
                // From this case on, some goals require a specific vehicle object name in addition
                // to HUD counts.
                if (collisionInfo.minorColls == 0 && vehicle == "Van") return true;
                TwoMsgUI("Full passengers power", collisionInfo.minorColls == 0, "Played with Van Rider", vehicle == "Van");
                return false;

            case 11:
                if (hud.life >= 2 && vehicle == "Van") return true;
                TwoMsgUI("2x Lives Remaining", hud.life >= 2, "Played with Van Rider", vehicle == "Van");
                return false;

            case 12:
                if (collisionInfo.minorColls == 0 && hud.gem >= 160 && vehicle == "Van") return true;
                ThreeMsgUI("Full passengers power", collisionInfo.minorColls == 0, "160 Gems in count", hud.gem >= 160, "Played with Van Rider", vehicle == "Van");
                return false;

            case 13:
                if (hud.life >= 2 && hud.gem >= 180 && vehicle == "Van") return true;
                ThreeMsgUI("2x Lives Remaining", hud.life >= 2, "180 Gems in count", hud.gem >= 180, "Played with Van Rider", vehicle == "Van");
                return false;

            case 14:
                if (vehicle == "Lord_Bruno") return true;
                // Passes the real check, which is always false at this point because the true case
                // has already returned.
                OneMsgUI("Played with Lord Bruno", vehicle == "Lord_Bruno");
                return false;

            case 15:
                if (collisionInfo.minorColls == 0 && hud.gem >= 200 && vehicle == "Lord_Bruno") return true;
                ThreeMsgUI("Full passengers power", collisionInfo.minorColls == 0, "200 Gems in count", hud.gem >= 200, "Played with Lord Bruno", vehicle == "Lord_Bruno");
                return false;

            case 16:
                if (hud.life >= 2 && collisionInfo.minorColls == 0 && vehicle == "Lord_Bruno") return true;
                ThreeMsgUI("2x Lives remaining", hud.life >= 2, "Full passengers power", collisionInfo.minorColls == 0, "Played with Lord Bruno", vehicle == "Lord_Bruno");
                return false;

            case 17:
                if (hud.life >= 2 && hud.gem >= 250 && vehicle == "Lord_Bruno") return true;
                ThreeMsgUI("2x Lives remaining", hud.life >= 2, "250 Gems in count", hud.gem >= 250, "Played with Lord Bruno", vehicle == "Lord_Bruno");
                return false;

            case 18:
                if (hud.life >= 2 && vehicle == "Lamborghini_350GT") return true;
                TwoMsgUI("2x Lives remaining", hud.life >= 2, "Played with Lambor Sprint", vehicle == "Lamborghini_350GT");
                return false;

            case 19:
                if (collisionInfo.minorColls == 0 && hud.gem >= 300 && vehicle == "Lamborghini_350GT") return true;
                ThreeMsgUI("Full passengers power", collisionInfo.minorColls == 0, "300 Gems in count", hud.gem >= 300, "Played with Lambor Sprint", vehicle == "Lamborghini_350GT");
                return false;

            case 20:
                if (collisionInfo.minorColls == 0 && hud.life >= 3 && vehicle == "Lamborghini_350GT") return true;
                ThreeMsgUI("Full passengers power", collisionInfo.minorColls == 0, "3x Lives remaining", hud.life >= 3, "Played with Lambor Sprint", vehicle == "Lamborghini_350GT");
                return false;

            case 21:
                if (hud.gem >= 300 && hud.life >= 3 && vehicle == "Lamborghini_350GT") return true;
                ThreeMsgUI("300 Gems in count", hud.gem >= 300, "3x Lives remaining", hud.life >= 3, "Played with Lambor Sprint", vehicle == "Lamborghini_350GT");
                return false;

            case 22:
                if (hud.life >= 3 && vehicle == "Aston_Martin_DB5") return true;
                TwoMsgUI("3x Lives remaining", hud.life >= 3, "Played with Stallion-XV", vehicle == "Aston_Martin_DB5");
                return false;

            case 23:
                if (hud.gem >= 350 && hud.life >= 2 && collisionInfo.minorColls == 0 && vehicle == "Aston_Martin_DB5") return true;
                // Cases with four goals use fourMsgUI, so LostConditions needs at least four rows.
                fourMsgUI("350 Gems in count", hud.gem >= 350, "2x Lives remaining", hud.life >= 2, "Full passengers power", collisionInfo.minorColls == 0, "Played with Stallion-XV", vehicle == "Aston_Martin_DB5");
                return false;

            case 24:
                if (hud.gem >= 500 && vehicle == "Aston_Martin_DB5") return true;
                TwoMsgUI("500 Gems in count", hud.gem >= 500, "Played with Stallion-XV", vehicle == "Aston_Martin_DB5");
                return false;

            case 25:
                if (hud.gem >= 400 && hud.life >= 3 && collisionInfo.minorColls == 0 && vehicle == "Aston_Martin_DB5") return true;
                fourMsgUI("400 Gems in count", hud.gem >= 400, "3x Lives remaining", hud.life >= 3, "Full passengers power", collisionInfo.minorColls == 0, "Played with Stallion-XV", vehicle == "Aston_Martin_DB5");
                return false;

            default:
                return true;
        }
    }

    public virtual void OneMsgUI(string Msg, bool Condi1)
    {
        // Hides the empty-message object and fills only row 0. Rows 1 to 3 keep whatever state
        // they had.
        EmptyMsg.SetActive(false);
        LostConditions[0].SetActive(true);

        // If the row has no child with this name, the lookup yields null and the GetComponent call
        // below throws.
        Transform spriteTrans = LostConditions[0].transform.FindChild("Sprite");
        Transform labelTrans = LostConditions[0].transform.FindChild("Label");

        UISprite spriteObj = (UISprite)spriteTrans.GetComponent(typeof(UISprite));
        UILabel labelObj = (UILabel)labelTrans.GetComponent(typeof(UILabel));

        // A tick means the goal was met and a cross means it was missed.
        if (Condi1) spriteObj.spriteName = TickSpriteName;
		else spriteObj.spriteName = CrossSpriteName;
        labelObj.text = Msg;
    }

    public virtual void TwoMsgUI(string Msg1, bool Condi1, string Msg2, bool Condi2)
    {
        EmptyMsg.SetActive(false);

        // x selects both the row and the matching message and flag pair. Rows 2 and 3 are left
        // untouched.
        for (int x = 0; x < 2; x++)
        {
            LostConditions[x].SetActive(true);
            Transform spriteTrans = LostConditions[x].transform.FindChild("Sprite");
            Transform labelTrans = LostConditions[x].transform.FindChild("Label");

            UISprite spriteObj = (UISprite)spriteTrans.GetComponent(typeof(UISprite));
            UILabel labelObj = (UILabel)labelTrans.GetComponent(typeof(UILabel));
            if (x == 0)
            {
                if (Condi1) spriteObj.spriteName = TickSpriteName;
                else spriteObj.spriteName = CrossSpriteName;
                labelObj.text = Msg1;
            }
            else if (x == 1)
            {
                if (Condi2) spriteObj.spriteName = TickSpriteName;
                else spriteObj.spriteName = CrossSpriteName;
                labelObj.text = Msg2;
            }
        }
    }

    public virtual void ThreeMsgUI(string Msg1, bool Condi1, string Msg2, bool Condi2, string Msg3, bool Condi3)
    {
    	EmptyMsg.SetActive(false);

        // Same pattern over the first three rows, with row 3 left unchanged.
        for (int x = 0; x < 3; x++)
        {
            LostConditions[x].SetActive(true);
            Transform spriteTrans = LostConditions[x].transform.FindChild("Sprite");
            Transform labelTrans = LostConditions[x].transform.FindChild("Label");

            UISprite spriteObj = (UISprite)spriteTrans.GetComponent(typeof(UISprite));
            UILabel labelObj = (UILabel)labelTrans.GetComponent(typeof(UILabel));

            if (x == 0)
            {
                if (Condi1) spriteObj.spriteName = TickSpriteName;
                else spriteObj.spriteName = CrossSpriteName;
                labelObj.text = Msg1;
            }
            else if (x == 1)
            {
                if (Condi2) spriteObj.spriteName = TickSpriteName;
                else spriteObj.spriteName = CrossSpriteName;
                labelObj.text = Msg2;
            }
            else if (x == 2)
            {
                if (Condi3) spriteObj.spriteName = TickSpriteName;
                else spriteObj.spriteName = CrossSpriteName;
                labelObj.text = Msg3;
            }
        }
    }

    public virtual void fourMsgUI(string Msg1, bool Condi1, string Msg2, bool Condi2, string Msg3, bool Condi3, string Msg4, bool Condi4)
    {
        EmptyMsg.SetActive(false);

        // Fills rows 0 to 3 in order, one goal per row.
        for (int x = 0; x < 4; x++)
        {
            LostConditions[x].SetActive(true);
            Transform spriteTrans = LostConditions[x].transform.FindChild("Sprite");
            Transform labelTrans = LostConditions[x].transform.FindChild("Label");

            UISprite spriteObj = (UISprite)spriteTrans.GetComponent(typeof(UISprite));
            UILabel labelObj = (UILabel)labelTrans.GetComponent(typeof(UILabel));
            if (x == 0)
            {
                if (Condi1) spriteObj.spriteName = TickSpriteName;
                else spriteObj.spriteName = CrossSpriteName;
                labelObj.text = Msg1;
            }
            else if (x == 1)
            {
                if (Condi2) spriteObj.spriteName = TickSpriteName;
                else spriteObj.spriteName = CrossSpriteName;
                labelObj.text = Msg2;
            }
            else if (x == 2)
            {
                if (Condi3) spriteObj.spriteName = TickSpriteName;
                else spriteObj.spriteName = CrossSpriteName;
                labelObj.text = Msg3;
            }
            else if (x == 3)
            {
                if (Condi4) spriteObj.spriteName = TickSpriteName;
                else spriteObj.spriteName = CrossSpriteName;
                labelObj.text = Msg4;
            }
        }
    }
}
