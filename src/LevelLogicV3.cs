/*
 * Picks the track layout for the current achievement level when the scene starts, and later judges
 * whether that level's goal was met. It then shows either a reward menu or a failure checklist.
 * Start reads the one-based level number from Constants and keeps a zero-based copy. It also finds
 * the vehicle's GameLogics and CarCollisionTester by the vehicle's object name and turns on the
 * patch and ground objects for the level's tier. checkIfCompleted calls checkAcheivement, which
 * tests HUD lives, gems, minor collisions and the vehicle name against that level's rules; on
 * failure it fills checklist rows through the Msg helpers before the lost menu opens.
 */
using UnityEngine;

[System.Serializable]
public class LevelLogicV3 : MonoBehaviour
{
    public GameObject completedMenu;
    
    public GameObject inCompleteMenu;
    
    public UILabel completeText;
    
    public UILabel compliment;
    
    public UILabel inCompleteText;
    
    /// <summary>
    /// Set to true in Start and replaced by the result of checkAcheivement each time
    /// checkIfCompleted runs.
    /// </summary>
    public bool acheivementCompleted;
    
    /// <summary>
    /// Zero-based copy of the one-based Constants.currentAcheivementNumber. It picks the layout
    /// tier and indexes Constants.Achievements, while checkAcheivement compares against the
    /// one-based constant directly.
    /// </summary>
    public int currentAcheivementNumber;
    
    /// <summary>
    /// Only indices 0 to 2 are ever read, so this needs at least three entries.
    /// </summary>
    public string[] compliments;
    
    public HUDValues hud;
    
    public CarCollisionTester collisionInfo;
    
    public GameLogics gameLogic;
    
    public GameObject Patch2;
    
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
    /// Indexed 0 to 3 by tier in Start and copied into gameLogic.maxWayPoint, so it needs at least
    /// four entries.
    /// </summary>
    public int[] wayPointAdditions;
    
    public UISprite WonBadge;
    
    public UISprite LostBadge;
    
    public GameObject EmptyMsg;
    
    /// <summary>
    /// Checklist rows for the failure menu. Each row needs direct children named Sprite, holding a
    /// UISprite, and Label, holding a UILabel. Up to four rows are filled, so at least four entries
    /// are needed; rows beyond the count a helper fills are left as they were.
    /// </summary>
    public GameObject[] LostConditions;
    
    /// <summary>
    /// Assigned to a row's UISprite when its condition holds; CrossSpriteName below is assigned
    /// when it does not.
    /// </summary>
    public string TickSpriteName = "tick-box";

    public string CrossSpriteName = "cross-box";

    public virtual void Start()
    {
        // Both lookups search the scene for an object named exactly after the current vehicle.
        // That object must exist and carry both components, because GetComponent is called
        // straight on the Find result.
        gameLogic = (GameLogics)GameObject.Find(Constants.currentVehicleName).GetComponent(typeof(GameLogics));
        collisionInfo = (CarCollisionTester)GameObject.Find(Constants.currentVehicleName).GetComponent(typeof(CarCollisionTester));
        acheivementCompleted = true;
        // Example: a Constants value of 7 gives index 6.
        currentAcheivementNumber = Constants.currentAcheivementNumber - 1;
        // Tiers are index 0–4 with wayPointAdditions[0], 5–10 with [1], 11–18 with [2] and 19–25
        // with [3]. Each tier keeps earlier patches on, hides earlier grounds, and turns on the
        // newest patch with its ground. For example, index 6 lands in 5–10, so Patch2, Patch3 and
        // Ground3 are on. Patch6 and Ground6 are off in every tier. An index outside 0–25 matches
        // no branch, leaving maxWayPoint and every patch as set in the scene.
        if (currentAcheivementNumber >= 0 && currentAcheivementNumber <= 4)
        {
            gameLogic.maxWayPoint = wayPointAdditions[0];
            Patch2.SetActive(true);
            Ground2.SetActive(true);
            Patch3.SetActive(false);
            Ground3.SetActive(false);
            Patch4.SetActive(false);
            Ground4.SetActive(false);
            Patch5.SetActive(false);
            Ground5.SetActive(false);
            Patch6.SetActive(false);
            Ground6.SetActive(false);
        }
        else
        {
            if (currentAcheivementNumber >= 5 && currentAcheivementNumber <= 10)
            {
                gameLogic.maxWayPoint = wayPointAdditions[1];
                Patch2.SetActive(true);
                Ground2.SetActive(false);
                Patch3.SetActive(true);
                Ground3.SetActive(true);
                Patch4.SetActive(false);
                Ground4.SetActive(false);
                Patch5.SetActive(false);
                Ground5.SetActive(false);
                Patch6.SetActive(false);
                Ground6.SetActive(false);
            }
            else
            {
                if (currentAcheivementNumber >= 11 && currentAcheivementNumber <= 18)
                {
                    gameLogic.maxWayPoint = wayPointAdditions[2];
                    Patch2.SetActive(true);
                    Ground2.SetActive(false);
                    Patch3.SetActive(true);
                    Ground3.SetActive(false);
                    Patch4.SetActive(true);
                    Ground4.SetActive(true);
                    Patch5.SetActive(false);
                    Ground5.SetActive(false);
                    Patch6.SetActive(false);
                    Ground6.SetActive(false);
                }
                else
                {
                    if (currentAcheivementNumber >= 19 && currentAcheivementNumber <= 25)
                    {
                        gameLogic.maxWayPoint = wayPointAdditions[3];
                        Patch2.SetActive(true);
                        Ground2.SetActive(false);
                        Patch3.SetActive(true);
                        Ground3.SetActive(false);
                        Patch4.SetActive(true);
                        Ground4.SetActive(false);
                        Patch5.SetActive(true);
                        Ground5.SetActive(true);
                        Patch6.SetActive(false);
                        Ground6.SetActive(false);
                    }
                }
            }
        }
    }

    public virtual void checkIfCompleted()
    {
        // Replaces the flag Start set to true. On failure, checkAcheivement has already filled the
        // checklist rows before the lost menu is activated below.
        acheivementCompleted = checkAcheivement();
        if (acheivementCompleted)
        {
            // The integer overload of Random.RandomRange excludes its upper bound, so this picks
            // index 0, 1 or 2.
            compliment.text = compliments[UnityEngine.Random.RandomRange(0, 3)];
            completeText.text = "You have earned ";
            // Uses the zero-based index, so a Constants value of 7 shows
            // Constants.Achievements[6].
            completeText.text = completeText.text + " '" + Constants.Achievements[currentAcheivementNumber] + "'";
            // Both menus show the badge sprite currently on the HUD, copied by name.
            WonBadge.spriteName = hud.badgeSprite.spriteName;
            completedMenu.SetActive(true);
            // PlayerPrefs.GetInt returns 0 for a missing key, so the first completion always
            // stores. The key holds the highest one-based level completed and only rises: with 5
            // stored, completing level 3 leaves 5, while completing level 7 writes 7.
            int acheivementsCompleted = PlayerPrefs.GetInt("AcheivementsCompleted");
            if (acheivementsCompleted < Constants.currentAcheivementNumber)
                PlayerPrefs.SetInt("AcheivementsCompleted", Constants.currentAcheivementNumber);
        }
        else
        {
            LostBadge.spriteName = hud.badgeSprite.spriteName;
            inCompleteMenu.SetActive(true);
        }
    }

    /// <summary>
    /// Tests the goal for the one-based Constants.currentAcheivementNumber. Levels 1 and 2 always
    /// pass, and levels 3 to 25 each need some mix of zero minor collisions, a minimum HUD life, a
    /// minimum gem count and a named vehicle. Every failing branch first shows its conditions as
    /// checklist rows, each ticked or crossed by its own test. Any number outside 1 to 25 passes.
    /// </summary>
    public virtual bool checkAcheivement()
    {
        if (Constants.currentAcheivementNumber == 1)
            return true;
        else if (Constants.currentAcheivementNumber == 2)
            return true;
        else if (Constants.currentAcheivementNumber == 3)
            if (collisionInfo.minorColls == 0)
                return true;
            else
            {
                // Only one condition exists here and it has failed, so false is passed straight in
                // to show a cross.
                OneMsgUI("Full passengers power", false);
                return false;
            }
        else if (Constants.currentAcheivementNumber == 4)
            if (hud.life >= 2)
                return true;
            else
            {
                OneMsgUI("2x lives remaining", false);
                return false;
            }
        else if (Constants.currentAcheivementNumber == 5)
            if (collisionInfo.minorColls == 0 && hud.life >= 2)
                return true;
            else
            {
                // Each row gets its own test, so a row can show a tick while the level still
                // fails. With zero minor collisions but one life left, row 0 gets a tick and row 1
                // a cross.
                TwoMsgUI("Full passengers power", collisionInfo.minorColls == 0, "2x Lives Remaining", (hud.life >= 2));
                return false;
            }
        else if (Constants.currentAcheivementNumber == 6)
            if (collisionInfo.minorColls == 0 && hud.life >= 3)
                return true;
            else
            {
                TwoMsgUI("Full passengers power", collisionInfo.minorColls == 0, "3x Lives Remaining", (hud.life >= 3));
                return false;
            }
        else if (Constants.currentAcheivementNumber == 7)
            if (collisionInfo.minorColls == 0 && hud.gem >= 120)
                return true;
            else
            {
                // Gem thresholds use >=, so exactly 120 gems passes.
                TwoMsgUI("Full passengers power", collisionInfo.minorColls == 0, "120 Gems in count", (hud.gem >= 120));
                return false;
            }
        else if (Constants.currentAcheivementNumber == 8)
            if (hud.life >= 2 && hud.gem >= 140)
                return true;
            else
            {
                TwoMsgUI("2x Lives Remaining", (hud.life >= 2), "140 Gems in count", (hud.gem >= 140));
                return false;
            }
        else if (Constants.currentAcheivementNumber == 9)
            if (hud.life >= 2 && hud.gem >= 160 && collisionInfo.minorColls == 0)
                return true;
            else
            {
                ThreeMsgUI("2x Lives Remaining", (hud.life >= 2), "160 Gems in count", (hud.gem >= 160), "Full passengers power", collisionInfo.minorColls == 0);
                return false;
            }
        else if (Constants.currentAcheivementNumber == 10)
            if (collisionInfo.minorColls == 0 && Constants.currentVehicleName == "Van")
                return true;
            else
            {
                // The vehicle test compares Constants.currentVehicleName to the exact object name,
                // case for case. The row label text is separate from the compared string.
                TwoMsgUI("Full passengers power", collisionInfo.minorColls == 0, "Played with Van Rider", Constants.currentVehicleName == "Van");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 11)
            if (hud.life >= 2 && Constants.currentVehicleName == "Van")
                return true;
            else
            {
                TwoMsgUI("2x Lives Remaining", (hud.life >= 2), "Played with Van Rider", Constants.currentVehicleName == "Van");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 12)
            if (collisionInfo.minorColls == 0 && hud.gem >= 160 && Constants.currentVehicleName == "Van")
                return true;
            else
            {
                ThreeMsgUI("Full passengers power", collisionInfo.minorColls == 0, "160 Gems in count", (hud.gem >= 160), "Played with Van Rider", Constants.currentVehicleName == "Van");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 13)
            if (hud.life >= 2 && hud.gem >= 180 && Constants.currentVehicleName == "Van")
                return true;
            else
            {
                ThreeMsgUI("2x Lives Remaining", (hud.life >= 2), "180 Gems in count", (hud.gem >= 180), "Played with Van Rider", Constants.currentVehicleName == "Van");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 14)
            if (Constants.currentVehicleName == "Lord_Bruno")
                return true;
            else
            {
                // The vehicle test is always false in this branch, so the single row always shows
                // a cross.
                OneMsgUI("Played with Lord Bruno", Constants.currentVehicleName == "Lord_Bruno");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 15)
            if (collisionInfo.minorColls == 0 && hud.gem >= 200 && Constants.currentVehicleName == "Lord_Bruno")
                return true;
            else
            {
                ThreeMsgUI("Full passengers power", collisionInfo.minorColls == 0, "200 Gems in count", (hud.gem >= 200), "Played with Lord Bruno", Constants.currentVehicleName == "Lord_Bruno");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 16)
            if (hud.life >= 2 && collisionInfo.minorColls == 0 && Constants.currentVehicleName == "Lord_Bruno")
                return true;
            else
            {
                // Row order follows argument order, not a fixed order per condition type; here
                // lives come first and collisions second.
                ThreeMsgUI("2x Lives remaining", (hud.life >= 2), "Full passengers power", collisionInfo.minorColls == 0, "Played with Lord Bruno", Constants.currentVehicleName == "Lord_Bruno");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 17)
            if (hud.life >= 2 && hud.gem >= 250 && Constants.currentVehicleName == "Lord_Bruno")
                return true;
            else
            {
                ThreeMsgUI("2x Lives remaining", (hud.life >= 2), "250 Gems in count", (hud.gem >= 250), "Played with Lord Bruno", Constants.currentVehicleName == "Lord_Bruno");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 18)
            if (hud.life >= 2 && Constants.currentVehicleName == "Lamborghini_350GT")
                return true;
            else
            {
                TwoMsgUI("2x Lives remaining", (hud.life >= 2), "Played with Lambor Sprint", Constants.currentVehicleName == "Lamborghini_350GT");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 19)
            if (collisionInfo.minorColls == 0 && hud.gem >= 300 && Constants.currentVehicleName == "Lamborghini_350GT")
                return true;
            else
            {
                ThreeMsgUI("Full passengers power", collisionInfo.minorColls == 0, "300 Gems in count", (hud.gem >= 300), "Played with Lambor Sprint", Constants.currentVehicleName == "Lamborghini_350GT");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 20)
            if (collisionInfo.minorColls == 0 && hud.life >= 3 && Constants.currentVehicleName == "Lamborghini_350GT")
                return true;
            else
            {
                ThreeMsgUI("Full passengers power", collisionInfo.minorColls == 0, "3x Lives remaining", (hud.life >= 3), "Played with Lambor Sprint", Constants.currentVehicleName == "Lamborghini_350GT");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 21)
            if (hud.gem >= 300 && hud.life >= 3 && Constants.currentVehicleName == "Lamborghini_350GT")
                return true;
            else
            {
                ThreeMsgUI("300 Gems in count", (hud.gem >= 300), "3x Lives remaining", (hud.life >= 3), "Played with Lambor Sprint", Constants.currentVehicleName == "Lamborghini_350GT");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 22)
            if (hud.life >= 3 && Constants.currentVehicleName == "Aston_Martin_DB5")
                return true;
            else
            {
                TwoMsgUI("3x Lives remaining", (hud.life >= 3), "Played with Stallion-XV", Constants.currentVehicleName == "Aston_Martin_DB5");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 23)
            if (hud.gem >= 350 && hud.life >= 2 && collisionInfo.minorColls == 0 && Constants.currentVehicleName == "Aston_Martin_DB5")
                return true;
            else
            {
                // Four conditions go through fourMsgUI, which fills LostConditions rows 0 to 3.
                fourMsgUI("350 Gems in count", (hud.gem >= 350), "2x Lives remaining", (hud.life >= 2), "Full passengers power", collisionInfo.minorColls == 0, "Played with Stallion-XV", Constants.currentVehicleName == "Aston_Martin_DB5");
                return false;
            }
        else if (Constants.currentAcheivementNumber == 24)
            if (hud.gem >= 500 && Constants.currentVehicleName == "Aston_Martin_DB5")
                return true;
            else
            {
                TwoMsgUI("500 Gems in count", (hud.gem >= 500), "Played with Stallion-XV", Constants.currentVehicleName == "Aston_Martin_DB5");
                return false;
            }
        // Every branch above returns on both paths, so control reaches here only when the number
        // is outside 1 to 24. The else below then passes any number other than 25.
        if (Constants.currentAcheivementNumber == 25)
            if (hud.gem >= 400 && hud.life >= 3 && collisionInfo.minorColls == 0 && Constants.currentVehicleName == "Aston_Martin_DB5")
                return true;
            else
            {
                fourMsgUI("400 Gems in count", (hud.gem >= 400), "3x Lives remaining", (hud.life >= 3), "Full passengers power", collisionInfo.minorColls == 0, "Played with Stallion-XV", Constants.currentVehicleName == "Aston_Martin_DB5");
                return false;
            }
        else
            return true;
    }

    /// <summary>
    /// Fills only row 0 of the checklist; rows 1 to 3 keep whatever state they had before.
    /// </summary>
    public virtual void OneMsgUI(string Msg, bool Condi1)
    {
        EmptyMsg.SetActive(false);
        LostConditions[0].SetActive(true);
        // Transform.FindChild matches a direct child by exact name. Sprite and Label must exist
        // under the row, or the GetComponent calls below have no object to work on.
        Transform sprite = LostConditions[0].transform.FindChild("Sprite");
        Transform label = LostConditions[0].transform.FindChild("Label");
        var spriteUI = (UISprite)(sprite.GetComponent(typeof(UISprite)));
        var labelUI = (UILabel)(label.GetComponent(typeof(UILabel)));
        if (Condi1)
            spriteUI.spriteName = TickSpriteName;
        else
            spriteUI.spriteName = CrossSpriteName;
        labelUI.text = Msg;
    }

    /// <summary>
    /// Loops over rows 0 and 1, choosing the message and condition by the loop index. Three- and
    /// four-row helpers below repeat the same pattern, and rows past index 1 are not touched here.
    /// </summary>
    public virtual void TwoMsgUI(string Msg1, bool Condi1, string Msg2, bool Condi2)
    {
        EmptyMsg.SetActive(false);
        for (int i = 0; i < 2; i++)
        {
            LostConditions[i].SetActive(true);
            Transform sprite = LostConditions[i].transform.FindChild("Sprite");
            Transform label = LostConditions[i].transform.FindChild("Label");
            var spriteUI = (UISprite)(sprite.GetComponent(typeof(UISprite)));
            var labelUI = (UILabel)(label.GetComponent(typeof(UILabel)));
            // The index decides which argument pair a row shows, so row order on screen matches
            // argument order.
            if (i == 0)
            {
                if (Condi1)
                    spriteUI.spriteName = TickSpriteName;
                else
                    spriteUI.spriteName = CrossSpriteName;
                labelUI.text = Msg1;
            }
            else
            {
                if (i == 1)
                {
                    if (Condi2)
                        spriteUI.spriteName = TickSpriteName;
                    else
                        spriteUI.spriteName = CrossSpriteName;
                    labelUI.text = Msg2;
                }
            }
        }
    }

    /// <summary>
    /// Same row filling as TwoMsgUI, extended to rows 0 to 2; row 3 is not touched.
    /// </summary>
    public virtual void ThreeMsgUI(string Msg1, bool Condi1, string Msg2, bool Condi2, string Msg3, bool Condi3)
    {
        EmptyMsg.SetActive(false);
        for (int i = 0; i < 3; i++)
        {
            LostConditions[i].SetActive(true);
            Transform sprite = LostConditions[i].transform.FindChild("Sprite");
            Transform label = LostConditions[i].transform.FindChild("Label");
            var spriteUI = (UISprite)(sprite.GetComponent(typeof(UISprite)));
            var labelUI = (UILabel)(label.GetComponent(typeof(UILabel)));
            if (i == 0)
            {
                if (Condi1)
                    spriteUI.spriteName = TickSpriteName;
                else
                    spriteUI.spriteName = CrossSpriteName;
                labelUI.text = Msg1;
            }
            else
            {
                if (i == 1)
                {
                    if (Condi2)
                        spriteUI.spriteName = TickSpriteName;
                    else
                        spriteUI.spriteName = CrossSpriteName;
                    labelUI.text = Msg2;
                }
                else
                {
                    if (i == 2)
                    {
                        if (Condi3)
                            spriteUI.spriteName = TickSpriteName;
                        else
                            spriteUI.spriteName = CrossSpriteName;
                        labelUI.text = Msg3;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills all four rows in argument order, Msg1 with Condi1 on row 0 through Msg4 with Condi4 on
    /// row 3.
    /// </summary>
    public virtual void fourMsgUI(string Msg1, bool Condi1, string Msg2, bool Condi2, string Msg3, bool Condi3, string Msg4, bool Condi4)
    {
        EmptyMsg.SetActive(false);
        for (int i = 0; i < 4; i++)
        {
            LostConditions[i].SetActive(true);
            Transform sprite = LostConditions[i].transform.FindChild("Sprite");
            Transform label = LostConditions[i].transform.FindChild("Label");
            var spriteUI = (UISprite)(sprite.GetComponent(typeof(UISprite)));
            var labelUI = (UILabel)(label.GetComponent(typeof(UILabel)));
            if (i == 0)
            {
                if (Condi1)
                    spriteUI.spriteName = TickSpriteName;
                else
                    spriteUI.spriteName = CrossSpriteName;
                labelUI.text = Msg1;
            }
            else
            {
                if (i == 1)
                {
                    if (Condi2)
                        spriteUI.spriteName = TickSpriteName;
                    else
                        spriteUI.spriteName = CrossSpriteName;
                    labelUI.text = Msg2;
                }
                else
                {
                    if (i == 2)
                    {
                        if (Condi3)
                            spriteUI.spriteName = TickSpriteName;
                        else
                            spriteUI.spriteName = CrossSpriteName;
                        labelUI.text = Msg3;
                    }
                    else
                    {
                        if (i == 3)
                        {
                            if (Condi4)
                                spriteUI.spriteName = TickSpriteName;
                            else
                                spriteUI.spriteName = CrossSpriteName;
                            labelUI.text = Msg4;
                        }
                    }
                }
            }
        }
    }
}
