/*
 * Runs an island-building game screen from one MonoBehaviour: OnGUI reads the static stat value
 * and draws the main HUD, the building catalogue, the placement controls or the help window. All
 * lasting state is kept in PlayerPrefs: money, exp, rank, accrued income (moneyall), income per
 * second (moneygetpers), a tick timestamp (timemark), and keys for each placed building numbered 1
 * to buildingcounter. Start rebuilds the saved buildings, general() accrues income against the
 * timestamp, buying adds a numbered record, and deleting moves the last record into the freed
 * slot. Pop-up messages go through saying and happened, and Warningset draws them.
 */
using UnityEngine;
using System;

public class movecs : MonoBehaviour {
    private int i;
    public float BUTTON_WIDTH_2 = 100;
    public float BUTTON_HEIGHT_2 = 100;

    private const int STAT_GENERAL = 1;
    private const int STAT_BUILD = 2;
    private const int STAT_BUILDING = 3;
    private const int STAT_BUILDINGSETTING = 4;
    private const int STAT_HELP = 5;
    private GameObject obj;
    public GUISkin myGUISkin;
    /// <summary>
    /// Static and public, so every instance shares the screen state and outside code can set it;
    /// OnGUI reads it on every call to pick what to draw.
    /// </summary>
    public static int stat = STAT_GENERAL;
    /// <summary>
    /// Text of the current pop-up message, with an empty string meaning none; happened holds the
    /// moment it was set.
    /// </summary>
    private string saying = string.Empty;
    private float moneygetpers;
    private float moneyall;
    private string timemark;
    private Rect formWindow;
    private Rect smallWindow;
    /// <summary>
    /// Numeric id of the building picked in the catalogue; its template object is named by the id
    /// followed by "m", and the id is also used as the GUI style of its icon.
    /// </summary>
    private static int selectedId;
    private DateTime time;
    /// <summary>
    /// The building being placed or edited; building() moves it, and the buy, deny and delete
    /// buttons save, restore or destroy it. Once bought, its name is its numeric save slot.
    /// </summary>
    public static GameObject BigClone;
    private Vector2 scrollPosition;
    private bool collisionfind;
    /// <summary>
    /// Counts OnGUI calls after the buy-now click: values 1 to 9 show Loading..., and 10 spawns the
    /// clone and resets it to 0.
    /// </summary>
    private int flag = 0;
    private DateTime happened;
    public Texture2D tex_red;
    public Texture2D tex_black;

    /// <summary>
    /// True while the system menu window replaces the HUD controls; the bottom-right system button
    /// flips it.
    /// </summary>
    public static bool isSystemUI = false;

    private void Start() {
        // With no save to load, every PlayerPrefs key is wiped, so the defaults in the Get calls
        // below apply (1000 money, rank 1, 0 exp).
        if (!MainCameraGUI.isLoadSave) {
            PlayerPrefs.DeleteAll();
        }
        Building.model3d();
        
        // The walk buttons in general() move through this controller's SimpleMove.
        controller = GetComponent<CharacterController>();
        scrollPosition[0] = 0;
        scrollPosition[1] = 0;
        // Full-screen rectangle shared by the catalogue, system menu and help windows.
        this.formWindow = new Rect(0, 0, Screen.width, Screen.height);
        this.smallWindow = new Rect(20, 20, 200, 200);
        // Button sizes scale with the screen: on a 1920 × 1080 screen, 1920/7.71 ≈ 249 wide and
        // 1080/3.8 ≈ 284 tall.
        BUTTON_WIDTH_2 = Screen.width / 7.71f;
        BUTTON_HEIGHT_2 = Screen.height / 3.8f;
        // The mark is DateTime ticks stored as a string; "0" marks a fresh save, which is stamped
        // with now so that income starts accruing from this moment.
        timemark = PlayerPrefs.GetString("timemark", "0");
        if (timemark == "0") {
            timemark = System.DateTime.Now.Ticks.ToString();
            PlayerPrefs.SetString("timemark", timemark);
        }
        // Rebuilds every saved building from slot 1 up to buildingcounter; slots stay dense
        // because a delete moves the last slot into the gap.
        int buildcount = PlayerPrefs.GetInt("buildingcounter", 0);
        for (int i = 1; i <= buildcount; i++)
        {
            // The stored name is that of a template object already in the scene; GameObject.Find
            // locates it, and the clone copies its transform before the saved values overwrite it.
            GameObject prefab = GameObject.Find(PlayerPrefs.GetString("buildingname" + i, "0"));
            GameObject clone = (GameObject)Instantiate(prefab, prefab.transform.position, prefab.transform.rotation);
            // Naming the clone by its slot number is what lets building() and the delete swap find
            // its keys again.
            clone.name = i.ToString();
            clone.transform.localScale = new Vector3(PlayerPrefs.GetFloat("scx" + i, 0), PlayerPrefs.GetFloat("scy" + i, 0), PlayerPrefs.GetFloat("scz" + i, 0));
            Quaternion qua = Quaternion.identity;
            qua.eulerAngles = new Vector3(PlayerPrefs.GetFloat("rox" + i, 0), PlayerPrefs.GetFloat("roy" + i, 0), PlayerPrefs.GetFloat("roz" + i, 0));
            clone.transform.rotation = qua;
            clone.transform.position = new Vector3(PlayerPrefs.GetFloat("lox" + i, 0), PlayerPrefs.GetFloat("loy" + i, 0), PlayerPrefs.GetFloat("loz" + i, 0));
            // moneygetpers is rebuilt as the sum of each building's income and overwrites the
            // stored value; with no buildings the loop never runs and the stored value stays as it
            // was.
            moneygetpers = moneygetpers + Building.buildinginco(PlayerPrefs.GetString("buildingname" + i, "0"));
            PlayerPrefs.SetFloat("moneygetpers", moneygetpers);
        }
        Debug.Log(Screen.width);
        Debug.Log(Screen.height);
        
    }

    private void Update() {

    }

    private void FixedUpdate() {

    }

    private void OnGUI() {
        GUI.skin = myGUISkin;
        // STAT_BUILD draws the catalogue window; both building states share building(), which
        // branches on stat inside.
        switch (stat) {
            case STAT_GENERAL:
                general();
                break;
            case STAT_BUILD:
                build();
                break;
            case STAT_BUILDING:
                building();
                break;
            case STAT_BUILDINGSETTING:
                building();
                break;
            case STAT_HELP:
                // d r a w  H E L P
                this.drawHelp();
                break;
        }
        
    }

    private void drawHelp() {
        GUI.Window(0, this.formWindow, Help.funcHelpWindow, string.Empty, "mywindow");
    }


    private int DateDiff(DateTime DateTime1, DateTime DateTime2) {
        int dateDiff = 0;
        try {
            TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
            TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
            TimeSpan ts = ts1.Subtract(ts2).Duration();
            dateDiff = (int)ts.TotalSeconds;
        }
        catch {
        }
        return dateDiff;
    }
    /// <summary>
    /// Returns the absolute whole seconds between a raw tick count and a DateTime. TimeSpan ticks
    /// are 100 ns, so 25,000,000 ticks apart gives 2, because 2.5 s is truncated. Any exception
    /// inside leaves the result at 0.
    /// </summary>
    private int SecondDiff(long DateTime1, DateTime DateTime2)
    {
        int dateDiff = 0;
        try
        {
            TimeSpan ts1 = new TimeSpan(DateTime1);
            TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
            TimeSpan ts = ts1.Subtract(ts2).Duration();
            dateDiff =(int)ts.TotalSeconds;
        }
        catch
        {
        }
        return dateDiff;
    }
    
    private void general()
    {
        // The HUD column sits flush right and is 2·BUTTON_WIDTH_2 wide. The title keeps a 229:81
        // ratio, so it is 498 × 81/229 ≈ 176 px tall when BUTTON_WIDTH_2 is 249; each stat row is
        // BUTTON_WIDTH_2/5 tall with a 0.05·BUTTON_WIDTH_2 gap.
        GUI.Button(new Rect(Screen.width - BUTTON_WIDTH_2 * 2, 0, BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2*2/229*81), "       my island","title");
        GUI.Button(new Rect(Screen.width - BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2 * 2 / 229 * 81 , BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2 / 5), "等级:" + PlayerPrefs.GetInt("rank", 1).ToString(), "pit");
        GUI.Button(new Rect(Screen.width - BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2 * 2 / 229 * 81 + BUTTON_WIDTH_2 / 5+0.05f*BUTTON_WIDTH_2, BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2 / 5), "金钱:" + PlayerPrefs.GetInt("money", 1000).ToString(), "pit");
        // Rank 19 is treated as the top rank, so exp shows max instead of progress toward the
        // Expcal.rankcal value.
        if (PlayerPrefs.GetInt("rank", 1) == 19)
        {
            GUI.Button(new Rect(Screen.width - BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2 * 2 / 229 * 81 + BUTTON_WIDTH_2 * 2 / 5+0.1f*BUTTON_WIDTH_2, BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2 / 5), "经验:" + "max", "pit");
        }
        else
        {
            GUI.Button(new Rect(Screen.width - BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2 * 2 / 229 * 81 + BUTTON_WIDTH_2 * 2 / 5+0.1f*BUTTON_WIDTH_2, BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2 / 5), "经验:" + PlayerPrefs.GetInt("exp", 0).ToString()+"/"+Expcal.rankcal(PlayerPrefs.GetInt("rank",1)).ToString(), "pit");
        }
        // Per-second income is shown per hour, so 0.5 per second displays as 1800.
        GUI.Button(new Rect(Screen.width - BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2 * 2 / 229 * 81 + BUTTON_WIDTH_2 * 3 / 5 +0.15f* BUTTON_WIDTH_2, BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2 / 5), "inco/h:" + (int)(3600 * PlayerPrefs.GetFloat("moneygetpers", 0)), "pit");

        
        // Shows accrued income over the cap that Expcal.moneyallcal gives for the current rank.
        GUI.Button(new Rect(Screen.width - BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2 * 2 / 229 * 83 + BUTTON_WIDTH_2 * 4 / 5 +0.2f* BUTTON_WIDTH_2, BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2 / 5), "inco:" + ((int)PlayerPrefs.GetFloat("moneyall", 0)).ToString() + "/" + Expcal.moneyallcal(PlayerPrefs.GetInt("rank",1)).ToString()
           , "pit");

        moneygetpers = PlayerPrefs.GetFloat("moneygetpers", 0);



        // Income accrues for the whole seconds since timemark, including time the game was closed,
        // because the mark lives in PlayerPrefs. For example, 120 s at 0.5 per second adds 60,
        // clamped to the rank's cap.
        DateTime datetimeNOW = System.DateTime.Now;
        timemark = PlayerPrefs.GetString("timemark", "0");
        long timemark1 = Int64.Parse(timemark);
        // The mark only advances once at least one whole second has passed, so repeated calls
        // within a second add nothing.
        if (SecondDiff(timemark1, datetimeNOW) > 0) {
            moneyall = PlayerPrefs.GetFloat("moneyall", 0);
            moneyall = moneyall + SecondDiff(timemark1, datetimeNOW) * PlayerPrefs.GetFloat("moneygetpers", 0);
            if (moneyall > Expcal.moneyallcal(PlayerPrefs.GetInt("rank", 1))) {
                moneyall = Expcal.moneyallcal(PlayerPrefs.GetInt("rank", 1));
            }
            timemark = datetimeNOW.Ticks.ToString();
            PlayerPrefs.SetString("timemark", timemark);
            PlayerPrefs.SetFloat("moneyall", moneyall);
        }


        // Opens or closes the system menu; the same button is redrawn inside that menu's window,
        // where it closes it again.
        if (GUI.Button(new Rect(Screen.width - BUTTON_WIDTH_2, Screen.height - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "systemButton")) {
            if (isSystemUI == true) {
                isSystemUI = false;
            }
            else
                isSystemUI = true;
        }



        if (isSystemUI == false) {

            // Collecting moves all of moneyall into money, capped at 10,000,000, and turns it into
            // exp at 1 per 25, with at least 1 for any positive amount: 60 gives 2 exp and 10
            // gives 1.
            if (GUI.Button(new Rect(0, 0, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "moneycollect")) {
                int money = PlayerPrefs.GetInt("money", 1000);
                money = money + (int)PlayerPrefs.GetFloat("moneyall", 0);
                if (money > 10000000) {
                    money = 10000000;
                }
                int exp = PlayerPrefs.GetInt("exp", 0);
                int expGain = (int)PlayerPrefs.GetFloat("moneyall", 0) / 25;
                if (expGain > 0) {
                    exp = exp + expGain;
                }
                else if (expGain == 0 && (int)PlayerPrefs.GetFloat("moneyall", 0) > 0) {
                    exp++;
                }
                if (exp > 500000) {
                    exp = 500000;
                }

                // At most one rank-up per collect: the current rank's threshold is subtracted once
                // and the rank goes up by one. The reward is 1.2 times the cost of the building
                // that RankToBuilding names for the new rank.
                if (exp >= Expcal.rankcal(PlayerPrefs.GetInt("rank", 1))) {
                    happened = System.DateTime.Now;
                    saying = "Preparing...";
                    // Passes rank+1 because the rank key has not been incremented yet at this
                    // point.
                    Building.Singlemodel3d(PlayerPrefs.GetInt("rank", 1)+1);
                    exp = exp - Expcal.rankcal(PlayerPrefs.GetInt("rank", 1));
                    PlayerPrefs.SetInt("rank", PlayerPrefs.GetInt("rank", 1) + 1);
                    money = money + (int)(Building.buildingcost(Building.RankToBuilding(PlayerPrefs.GetInt("rank", 1)))*1.2f);
                    happened = System.DateTime.Now;
                    saying = "您已经升级！\n新的建筑已经被解锁\n你获得了"+ (int)(Building.buildingcost(Building.RankToBuilding(PlayerPrefs.GetInt("rank", 1))) * 1.2f)+"金币奖励";
                }
             
                PlayerPrefs.SetInt("exp", exp);
                PlayerPrefs.SetInt("money", money);
                // Zeroing moneyall after the transfer keeps the same income from being collected
                // twice.
                PlayerPrefs.SetFloat("moneyall", 0);
            }

        
            // While held, the player walks forward at 8 units per second through the
            // CharacterController; SimpleMove also applies gravity.
            if (GUI.RepeatButton(new Rect((Screen.width) * 0.23f, (Screen.height) * 0.5f - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "goup")) {
                Vector3 forward = transform.TransformDirection(Vector3.forward);
                controller.SimpleMove(forward * 8);
            }
            if (GUI.RepeatButton(new Rect(Screen.width * 0.23f, Screen.height * 0.96f - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "godown")) {
                Vector3 back = transform.TransformDirection(-Vector3.forward);
                controller.SimpleMove(back * 8);
            }
            // The turn buttons rotate the player at 50 degrees per second about the vertical axis.
            if (GUI.RepeatButton(new Rect(Screen.width * 0.34f, Screen.height * 0.73f - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "goright")) {
                transform.Rotate(Vector3.up * Time.deltaTime * 50);
            }

            if (GUI.RepeatButton(new Rect(Screen.width * 0.12f, Screen.height * 0.73f - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "goleft")) {
                transform.Rotate(-Vector3.up * Time.deltaTime * 50);
            }
        }
        else
        {
            GUI.Window(0, formWindow, systemmenu, "游\n戏\n菜\n单\n", "mywindow");
        }

        // Drawn last so the message appears over the HUD.
        Warningset();

    }


    void build()
    {
        // The catalogue window fills the screen, and buildhouse draws its contents.
        GUI.Window(0, formWindow, buildhouse, "建\n筑\n列\n表\n", "mywindow");

    }

    /// <summary>
    /// Shared by both placement states. The four arrow buttons move BigClone 5 units per second
    /// along its own forward axis or turn it 50 degrees per second. Then stat selects the buttons
    /// for a new building or for an existing one.
    /// </summary>
    void building()
    {
        if (GUI.RepeatButton(new Rect((Screen.width) * 0.23f, (Screen.height) * 0.5f - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "goup"))
        {
            BigClone.transform.Translate(Vector3.forward * Time.deltaTime * 5);
        }
        if (GUI.RepeatButton(new Rect(Screen.width * 0.23f, Screen.height * 0.96f - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "godown"))
        {
            BigClone.transform.Translate(-Vector3.forward * Time.deltaTime * 5);
        }
        if (GUI.RepeatButton(new Rect(Screen.width * 0.34f, Screen.height * 0.73f - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "goright"))
        {
            BigClone.transform.Rotate(Vector3.up * Time.deltaTime * 50);
        }

        if (GUI.RepeatButton(new Rect(Screen.width * 0.12f, Screen.height * 0.73f - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "goleft"))
        {
            BigClone.transform.Rotate(-Vector3.up * Time.deltaTime * 50);
        }

        if (stat == STAT_BUILDINGSETTING)
        {


            // buildhouse resets flag to 0 before entering this state, so this countdown only runs
            // if flag is nonzero on entry; at 10 it returns to the general view.
            if (flag > 0)
            {
                if (flag == 10)
                {
                    flag = 0;
                    stat = STAT_GENERAL;
                }
                else
                {
                    flag++;
                }

            }


            // Confirming a new building adds its income, gives it the next slot number as both
            // name and key suffix, and stores its position, Euler rotation and scale under that
            // number.
            if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.73f - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "buy"))
            {// 保存并退出
                moneygetpers = PlayerPrefs.GetFloat("moneygetpers", 0);
                moneygetpers += Building.buildinginco(selectedId.ToString() + "m");
                PlayerPrefs.SetFloat("moneygetpers", moneygetpers);

                int counter = PlayerPrefs.GetInt("buildingcounter", 0);
                

                // For example, with 3 buildings saved, the new one becomes slot 4 and
                // buildingcounter becomes 4.
                counter++;
                
                BigClone.name = (counter.ToString());
                PlayerPrefs.SetInt("buildingcounter", counter);
                PlayerPrefs.SetString("buildingname" + counter, selectedId.ToString() + "m");
                PlayerPrefs.SetFloat("lox" + counter, BigClone.transform.position.x);
                PlayerPrefs.SetFloat("loy" + counter, BigClone.transform.position.y);
                PlayerPrefs.SetFloat("loz" + counter, BigClone.transform.position.z);
                PlayerPrefs.SetFloat("rox" + counter, BigClone.transform.rotation.eulerAngles.x);
                PlayerPrefs.SetFloat("roy" + counter, BigClone.transform.rotation.eulerAngles.y);
                PlayerPrefs.SetFloat("roz" + counter, BigClone.transform.rotation.eulerAngles.z);
                PlayerPrefs.SetFloat("scx" + counter, BigClone.transform.localScale.x);
                PlayerPrefs.SetFloat("scy" + counter, BigClone.transform.localScale.y);
                PlayerPrefs.SetFloat("scz" + counter, BigClone.transform.localScale.z);

                // Affordability was already checked in buildhouse before the clone was spawned.
                int money = PlayerPrefs.GetInt("money", 1000);
                money = money - Building.buildingcost(selectedId.ToString() + "m");

                int exp = PlayerPrefs.GetInt("exp", 0);
                // Placing earns one exp per 20 of cost, so a building costing 1000 gives 50 exp;
                // the total is capped at 500,000.
                exp = exp + (Building.buildingcost(selectedId.ToString() + "m") / 20);
                if (exp > 500000)
                {
                    exp = 500000;
                }

                // Same single rank-up as when collecting, but here the rank is incremented before
                // Singlemodel3d, which therefore receives the new rank.
                if (exp >= Expcal.rankcal(PlayerPrefs.GetInt("rank", 1)))
                {
                    happened = System.DateTime.Now;
                    exp = exp - Expcal.rankcal(PlayerPrefs.GetInt("rank", 1));
                    PlayerPrefs.SetInt("rank", PlayerPrefs.GetInt("rank", 1) + 1);
                    
                    Building.Singlemodel3d(PlayerPrefs.GetInt("rank", 1));
                    happened = System.DateTime.Now;
                    saying = "您已经升级！\n新的建筑已经被解锁\n你获得了" + (int)(Building.buildingcost(Building.RankToBuilding(PlayerPrefs.GetInt("rank", 1))) * 1.2f) + "金币奖励";
                    money = money + (int)(Building.buildingcost(Building.RankToBuilding(PlayerPrefs.GetInt("rank", 1))) * 1.2f);
                }


                PlayerPrefs.SetInt("money", money);
                PlayerPrefs.SetInt("exp", exp);
                stat = STAT_GENERAL;
            }
            // Cancelling a new placement only destroys the clone, since nothing was saved yet.
            if (GUI.Button(new Rect(Screen.width *0.72f, Screen.height * 0.73f - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "deny"))// 不要
            {
                Destroy(BigClone);
                stat = STAT_GENERAL;

            }
        }
        else if (stat == STAT_BUILDING)
        {
            // Editing an existing building saves only position and rotation back to its slot; the
            // stored scale is left unchanged.
            if (GUI.Button(new Rect(Screen.width *0.6f, Screen.height * 0.73f - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "buy"))
            {// 保存并退出
                int slot = int.Parse(BigClone.name);
                PlayerPrefs.SetFloat("lox" + slot, BigClone.transform.position.x);
                PlayerPrefs.SetFloat("loy" + slot, BigClone.transform.position.y);
                PlayerPrefs.SetFloat("loz" + slot, BigClone.transform.position.z);
                PlayerPrefs.SetFloat("rox" + slot, BigClone.transform.rotation.eulerAngles.x);
                PlayerPrefs.SetFloat("roy" + slot, BigClone.transform.rotation.eulerAngles.y);
                PlayerPrefs.SetFloat("roz" + slot, BigClone.transform.rotation.eulerAngles.z);


                stat = STAT_GENERAL;
            }
            // Cancel reloads the stored rotation and position, undoing the moves made since
            // editing began.
            if (GUI.Button(new Rect(Screen.width * 0.72f, Screen.height * 0.73f - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "deny"))// 不要
            {
                int slot = int.Parse(BigClone.name);
                Quaternion quan = Quaternion.identity;
                quan.eulerAngles = new Vector3(PlayerPrefs.GetFloat("rox" + slot, 0), PlayerPrefs.GetFloat("roy" + slot, 0), PlayerPrefs.GetFloat("roz" + slot, 0));
                BigClone.transform.rotation = quan;
                BigClone.transform.position = new Vector3(PlayerPrefs.GetFloat("lox" + slot, 0), PlayerPrefs.GetFloat("loy" + slot, 0), PlayerPrefs.GetFloat("loz" + slot, 0));

                stat = STAT_GENERAL;

            }
            // Deleting refunds half the cost, so 1000 gives back 500 (money still capped at
            // 10,000,000), and subtracts the building's income.
            if (GUI.Button(new Rect(Screen.width * 0.84f , Screen.height * 0.73f - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "de"))
            {
                int slot = int.Parse(BigClone.name);
                int counter = PlayerPrefs.GetInt("buildingcounter", 0);
                moneygetpers = PlayerPrefs.GetFloat("moneygetpers", 0);
                moneygetpers -= Building.buildinginco(PlayerPrefs.GetString("buildingname" + slot, string.Empty));

                int money = PlayerPrefs.GetInt("money", 1000);
                money = money + (int)(Building.buildingcost(PlayerPrefs.GetString("buildingname" + slot, string.Empty)) * 0.5f);
                if (money > 10000000) {
                    money = 10000000;
                }



                PlayerPrefs.SetInt("money", money);
                PlayerPrefs.SetFloat("moneygetpers", moneygetpers);
                // Keeps slots dense by renaming the last slot's object to the freed number and
                // copying its keys over. With 5 buildings, deleting slot 2 renames object "5" to
                // "2", copies slot 5's keys into slot 2 and sets the count to 4. Slot 5's old keys
                // remain but lie past the count, so Start ignores them.
                if (counter != slot)
                {
                    GameObject.Find(counter.ToString()).name = slot.ToString();
                    PlayerPrefs.SetString("buildingname" + slot, PlayerPrefs.GetString("buildingname" + counter, "0"));
                    PlayerPrefs.SetFloat("lox" + slot, PlayerPrefs.GetFloat("lox" + counter, 0));
                    PlayerPrefs.SetFloat("loy" + slot, PlayerPrefs.GetFloat("loy" + counter, 0));
                    PlayerPrefs.SetFloat("loz" + slot, PlayerPrefs.GetFloat("loz" + counter, 0));
                    PlayerPrefs.SetFloat("rox" + slot, PlayerPrefs.GetFloat("rox" + counter, 0));
                    PlayerPrefs.SetFloat("roy" + slot, PlayerPrefs.GetFloat("roy" + counter, 0));
                    PlayerPrefs.SetFloat("roz" + slot, PlayerPrefs.GetFloat("roz" + counter, 0));
                    PlayerPrefs.SetFloat("scx" + slot, PlayerPrefs.GetFloat("scx" + counter, 0));
                    PlayerPrefs.SetFloat("scy" + slot, PlayerPrefs.GetFloat("scy" + counter, 0));
                    PlayerPrefs.SetFloat("scz" + slot, PlayerPrefs.GetFloat("scz" + counter, 0));
                    PlayerPrefs.SetInt("buildingcounter", counter - 1);
                }
                else
                {
                    
                    PlayerPrefs.SetInt("buildingcounter", counter - 1);
                }
                Destroy(BigClone);
                stat = STAT_GENERAL;

            }

        }




    }
    /// <summary>
    /// Draws the scrollable catalogue on the left half and, once an entry is picked, its preview,
    /// details and buy button on the right. Buying starts the flag countdown; when it reaches 10,
    /// the template is cloned in front of the player and the state moves to STAT_BUILDINGSETTING.
    /// </summary>
    private void buildhouse(int windowId) {
        // The content is 4.3 screen heights tall: with buttons at height/3.8, row 10 ends near
        // 0.06 + 9 × (0.16 + 0.263) + 0.263 ≈ 4.13 screen heights.
        scrollPosition = GUI.BeginScrollView(new Rect(0, 0, Screen.width / 2, Screen.height), scrollPosition, new Rect(0, 0, Screen.width / 2 - 150, Screen.height * 4.3f), false, true);
        int rank = PlayerPrefs.GetInt("rank", 1);
        
        // Each entry gives the required rank, row, column and building id; the id also names the
        // icon's GUI style.
        GuiDrawing(rank, 1, 1, 1 ,"4");
        GuiDrawing(rank, 2, 1, 2 ,"36");
        GuiDrawing(rank, 3, 2, 1 ,"38");
        GuiDrawing(rank, 4, 2, 2, "5");
        GuiDrawing(rank, 5, 3, 1, "16");
        GuiDrawing(rank, 6, 3, 2, "39");
        GuiDrawing(rank, 7, 4, 1, "43");
        GuiDrawing(rank, 8, 4, 2, "37");
        GuiDrawing(rank, 9, 5, 1, "42");
        GuiDrawing(rank, 10, 5, 2, "46");

        GuiDrawing(rank, 11, 6, 1, "49");
        GuiDrawing(rank, 12, 6, 2, "50");
        GuiDrawing(rank, 13, 7, 1, "53");
        GuiDrawing(rank, 14, 7, 2, "58");
        GuiDrawing(rank, 15, 8, 1, "64");
        GuiDrawing(rank, 16, 8, 2, "1");
        GuiDrawing(rank, 17, 9, 1, "12");
        GuiDrawing(rank, 18, 9, 2, "18");
        GuiDrawing(rank, 19, 10, 1, "68");




        GUI.EndScrollView();
        // A selectedId of 0 means nothing has been picked, so the preview and buy button are
        // hidden.
        if(selectedId!=0)
        { 
        // Large preview drawn as a button that uses the selected id as its style.
        GUI.Button(new Rect(Screen.width * 0.62f, Screen.height * 0.05f, BUTTON_WIDTH_2 * 2, BUTTON_HEIGHT_2 * 2), string.Empty, selectedId.ToString());
        if (GUI.Button(new Rect(Screen.width * 0.62f, Screen.height * 0.82f, BUTTON_WIDTH_2 * 2, BUTTON_WIDTH_2 * 0.4366197f), string.Empty, "buynow")) {
            int money = PlayerPrefs.GetInt("money", 1000);
            // The purchase only goes ahead when money covers the cost; otherwise a three-second
            // message is shown.
            if (money >= Building.buildingcost(selectedId.ToString() + "m")) 
                flag = 1;
            else {
                saying = "您的金钱还不够哦亲！";
                happened = System.DateTime.Now;
            }
                
            }
        // With flag at 0, shows the name, cost and hourly income (per-second income × 3600).
        if (flag == 0) {
            GUI.Label(new Rect(Screen.width * 0.4903f, Screen.height * 0.59f, BUTTON_WIDTH_2 * 4, BUTTON_HEIGHT_2 * 2), Building.buildingname(selectedId.ToString() + "m"), "lable2");
            GUI.Label(new Rect(Screen.width * 0.4903f, Screen.height * 0.67f, BUTTON_WIDTH_2 * 4, BUTTON_HEIGHT_2 * 2), "建造费用:" + Building.buildingcost(selectedId.ToString() + "m"), "lable2");
            GUI.Label(new Rect(Screen.width * 0.4903f, Screen.height * 0.75f, BUTTON_WIDTH_2 * 4, BUTTON_HEIGHT_2 * 2), "每小时收益:" + (int)(3600 * Building.buildinginco(selectedId.ToString() + "m")), "lable2");
            }
        else if (flag < 10) {
            // Counts OnGUI calls rather than frames; nine calls show Loading... before flag
            // reaches 10.
            GUI.Label(new Rect(Screen.width * 0.62f, Screen.height * 0.67f, BUTTON_WIDTH_2 * 2, BUTTON_HEIGHT_2 * 2), "Loading...");
            flag++;
            }


        else if (flag == 10) {
            stat = STAT_BUILDINGSETTING;
            // Both lookups use GameObject.Find by name, so the template and the player object must
            // be active in the scene.
            GameObject prefab = GameObject.Find(selectedId.ToString() + "m");
            GameObject player = GameObject.Find("First Person Controller");

            GameObject clone = (GameObject)Instantiate(prefab, player.transform.position, player.transform.rotation);
            // Translate works in the clone's local space, which matches the player's facing, so
            // the clone appears 10 units ahead of the player.
            clone.transform.Translate(Vector3.forward * 10);
            // A few ids get their own scale, offset or rotation after spawning; the rotation for
            // id 4 is absolute, not relative to the player.
            if (selectedId == 4) {
                clone.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                clone.transform.Translate(Vector3.forward * 50);
                clone.transform.Translate(Vector3.up * 9);
                Quaternion qua = Quaternion.identity;
                qua.eulerAngles = new Vector3(0, -180, 0);
                clone.transform.rotation = qua;
                }
            if (selectedId == 1) {
                clone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                clone.transform.Translate(Vector3.forward * 30);
                clone.transform.Translate(Vector3.up * 3);
            }
            if(selectedId==68)
            {
                    clone.transform.Translate(Vector3.forward * 30);
            }
            BigClone = clone;
            flag = 0;
            }

        }

            // Closes the catalogue and keeps selectedId as it was.
            if (GUI.Button(new Rect(Screen.width - BUTTON_WIDTH_2 * 0.9f, Screen.height - BUTTON_HEIGHT_2 * 0.9f, BUTTON_WIDTH_2 / 1.2f, BUTTON_HEIGHT_2 / 1.2f), string.Empty, "returnbutton"))// return
            {
                    stat = STAT_GENERAL;
            }

        Warningset();



    }

    /// <summary>
    /// Menu window callback: the buttons are 253 × 60, centred horizontally, in an area six buttons
    /// tall whose top is at (height − 300)/2.
    /// </summary>
    private void systemmenu(int windowId)
    {
        float BUTTON_WIDTH = 253;
        float BUTTON_HEIGHT = 60;
        GUILayout.BeginArea(new Rect((Screen.width - BUTTON_WIDTH) / 2, (Screen.height - BUTTON_HEIGHT * 5) / 2, BUTTON_WIDTH, BUTTON_HEIGHT * 6));
       
        if (GUILayout.Button("新游戏",  "mybutton", GUILayout.Width(BUTTON_WIDTH), GUILayout.Height(BUTTON_HEIGHT)))
        {
            // New Game wipes every saved key before loading the Loading scene, so the next run
            // starts from the defaults.
            PlayerPrefs.DeleteAll();
            isSystemUI = false;
            Application.LoadLevel("Loading");
        }
        if (GUILayout.Button("继续",  "mybutton", GUILayout.Width(BUTTON_WIDTH), GUILayout.Height(BUTTON_HEIGHT)))
        {
            isSystemUI = false;
        }
        if (GUILayout.Button("返回主菜单", "mybutton", GUILayout.Width(BUTTON_WIDTH), GUILayout.Height(BUTTON_HEIGHT)))
        {

            Application.LoadLevel("GolfStart");
        }

        if (GUILayout.Button("帮助",  "mybutton", GUILayout.Width(BUTTON_WIDTH), GUILayout.Height(BUTTON_HEIGHT)))
        {
            // Switches the screen state to help; isSystemUI stays true.
            stat = STAT_HELP;
        }

        if (GUILayout.Button("退出游戏",  "mybutton", GUILayout.Width(BUTTON_WIDTH), GUILayout.Height(BUTTON_HEIGHT)))
        {
            Application.Quit();
        }
        GUILayout.EndArea();
        
        if (GUI.Button(new Rect(Screen.width - BUTTON_WIDTH_2, Screen.height - BUTTON_HEIGHT_2, BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "systemButton"))
        {
            if (isSystemUI == true)
            {
                isSystemUI = false;
            }
            else
                isSystemUI = true;
        }

    }

    CharacterController controller;
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Bumping into the object named GameObject shows the message that the island can't be left
        // yet.
        if (hit.gameObject.name == "GameObject")
        {
            saying = "您暂时还不能离开小岛哦~";
            happened = System.DateTime.Now;
        }
       

    }
    /// <summary>
    /// Shows saying across the screen for 3 seconds after happened and then clears it; a message
    /// set at time t stays visible until t + 3 s.
    /// </summary>
    void Warningset() {
        if (saying != string.Empty) {
            if ((System.DateTime.Now - happened).TotalSeconds < 3) {
                GUI.Label(new Rect(0, Screen.height * 0.3f, Screen.width, BUTTON_HEIGHT_2 * 2),
                 this.saying);
                }
            else {
                saying = string.Empty;
                }
            }
        }

    /// <summary>
    /// The button's row top is at 0.06·height + (0.16·height + BUTTON_HEIGHT_2)·(row − 1), with
    /// column 1 at 8% of the width and column 2 at 29%. A locked entry shows the "lock" style and
    /// the rank it needs.
    /// </summary>
    void GuiDrawing( int rank,int need ,int row ,int column,string id)
    {
        if (column == 1)
        {


            if ( rank >= need)
            {
                if (GUI.Button(new Rect(Screen.width * 0.08f, Screen.height * 0.06f + Screen.height * 0.16f * (row - 1) + BUTTON_HEIGHT_2 * (row - 1), BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, id))
                {
                    // Only records the id; buildhouse reads it after the scroll view to draw the
                    // preview and buy button.
                    selectedId = int.Parse(id);
                }
                // The label's top uses row instead of row − 1, so it sits 0.03·height below the
                // button. At 1080 high, the row 1 button ends at 64.8 + 284.2 = 349, and its label
                // starts at 97.2 + 284.2 ≈ 381.
                GUI.Label(new Rect(Screen.width * 0.01515f, Screen.height * 0.09f + Screen.height * 0.16f * (row - 1) + BUTTON_HEIGHT_2 * (row), BUTTON_WIDTH_2 * 2, BUTTON_HEIGHT_2 * 2), Building.buildingname(id+"m"), "lable2");

            }
            else
            {
                // A locked entry still responds to clicks, but only by showing the not-unlocked
                // message.
                if(GUI.Button(new Rect(Screen.width * 0.08f, Screen.height * 0.06f + Screen.height * 0.16f * (row - 1) + BUTTON_HEIGHT_2 * (row - 1), BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, "lock"))
                {
                    saying = "该建筑还未解锁";
                    happened = System.DateTime.Now;
                }
                GUI.Label(new Rect(Screen.width * 0.01515f, Screen.height * 0.09f + Screen.height * 0.16f * (row - 1) + BUTTON_HEIGHT_2 * (row), BUTTON_WIDTH_2 * 2, BUTTON_HEIGHT_2 * 2), need.ToString() + "级时解锁", "lable2");
            }
        }
        // The two column checks can't both match, and any column value other than 1 or 2 draws
        // nothing.
        if (column == 2)
        {
            if (rank >= need)
            {
                if (GUI.Button(new Rect(Screen.width * 0.29f, Screen.height * 0.06f + Screen.height * 0.16f * (row - 1) + BUTTON_HEIGHT_2 * (row - 1), BUTTON_WIDTH_2, BUTTON_HEIGHT_2), string.Empty, id))
                {
                    selectedId = int.Parse(id);
                }
                GUI.Label(new Rect(Screen.width * 0.22515f, Screen.height * 0.09f + Screen.height * 0.16f * (row - 1) + BUTTON_HEIGHT_2 * (row), BUTTON_WIDTH_2 * 2, BUTTON_HEIGHT_2 * 2), Building.buildingname(id+"m"), "lable2");
            }
            else
            {
                if (GUI.Button(new Rect(Screen.width * 0.29f, Screen.height * 0.06f + Screen.height * 0.16f * (row - 1) + BUTTON_HEIGHT_2 * (row - 1), BUTTON_WIDTH_2,BUTTON_HEIGHT_2), string.Empty, "lock"))
                {
                    saying = "该建筑还未解锁";
                    happened = System.DateTime.Now;
                }
                GUI.Label(new Rect(Screen.width * 0.22515f, Screen.height * 0.09f + Screen.height * 0.16f * (row - 1) + BUTTON_HEIGHT_2 * (row), BUTTON_WIDTH_2 * 2, BUTTON_HEIGHT_2 * 2), need.ToString() + "级时解锁", "lable2");
            }
        }

    }

    
}
