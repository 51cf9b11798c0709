/*
 * Runs a touch-driven main menu as one state machine. Every OnGUI pass reads the first touch,
 * tests it against rectangles measured in screen percentages, and shows or hides scene GUITexture
 * and GUIText objects, found by name, according to the current State. The left column of buttons
 * (Play, Weapon, Results, Options, Quit) switches screens from any state. Each state adds its own
 * buttons for starting a level, browsing and buying weapons, assigning perks, buying gold through
 * GoogleIAB, and editing settings. A shared cooldown, delay, counted down in FixedUpdate, gates
 * nearly every button so a held touch fires once; slideTimer and Slide turn a horizontal drag into
 * a step of +1 or -1. Choices and payments go into the static Global, Weapon and Perks classes,
 * and a gold purchase runs from a pack button through purchaseSucceededEvent to
 * consumePurchaseSucceededEvent, which credits the gold.
 */
using System.Collections;
using UnityEngine;

// MAIN MENU GUI CLASS

public class MainMenu : MonoBehaviour {
    /// <summary>
    /// Screen the menu is showing; OnGUI branches on it. Play is the home screen, AllWeapons the
    /// picker for equipping weapons, Weapon the weapon shop and ByGold the gold packs. YouDontHave
    /// and YouDontHaveSilver are the short-of-gold and short-of-money dialogs, nepku_xyepku the
    /// perk list for one slot, and USEPERK and BUYPERK the equip and buy panels for a single perk.
    /// </summary>
    enum State { Start, Play, Weapon, Results, Options, ByGold, YouDontHave, YouDontHaveSilver, AllWeapons, nepku_xyepku, USEPERK, BUYPERK, HELP }
    /// <summary>
    /// Handle of the scene load started in StartLevel.
    /// </summary>
    private AsyncOperation async;
    /// <summary>
    /// Start sets this to Play again before the first OnGUI pass, so this initial value only holds
    /// until then.
    /// </summary>
    private State state = State.Play;
    /// <summary>
    /// Button cooldown in the units FixedUpdate removes 20 of per fixed step; buttons act only at
    /// delay &lt;= 0. A value of 500 blocks input for 25 fixed steps and 1000 for 50. The 50000 set
    /// when a level starts blocks it for 2500.
    /// </summary>
    private float delay = 1000;
    /// <summary>
    /// Unity screen position, with the origin at bottom-left, of the touch at the moment Slide
    /// armed; only its x is compared when the swipe is read.
    /// </summary>
    private Vector2 sliderVector = Vector2.zero;
    /// <summary>
    /// Options-screen working copies of the sound and music settings, loaded from Global on
    /// entering Options and written back only by the save button.
    /// </summary>
    private bool is_sound_on = true;
    private bool is_music_on = true;
    /// <summary>
    /// Index of the weapon shown in the shop (State.Weapon); it keeps its value while the player
    /// visits other screens.
    /// </summary>
    private int weap_in_wb = 0;
    /// <summary>
    /// Upper bound for shop swipes: after a swipe, weap_in_wb is clamped to weap_in_wb_max - 1.
    /// </summary>
    private int weap_in_wb_max = Weapon.HOWMANYWEAPONS;
    /// <summary>
    /// True while the YouDontHave or YouDontHaveSilver dialog is up. Most buttons test it, so the
    /// sidebar and the screens under the dialog do nothing until it closes.
    /// </summary>
    private bool isDialogOpen = false;
    /// <summary>
    /// Swipe window counter: Slide sets it to 100 and FixedUpdate lowers it by 20 per fixed step.
    /// </summary>
    private float slideTimer = 0;
    /// <summary>
    /// Control scheme being edited in Options: 0 shows option_tilt and saves SET_ACCELER(true); 1
    /// shows option_lr and saves SET_ACCELER(false).
    /// </summary>
    private int control = 0;
    /// <summary>
    /// Index browsed in AllWeapons. It is seeded from Global.CURRENT_WEAPON when that screen opens
    /// and clamped to 0..18.
    /// </summary>
    private int weapon_choosen = 0;
    /// <summary>
    /// Perk number 1..7 chosen in the perk list; USEPERK and BUYPERK read it.
    /// </summary>
    private int ChousenPerk = 0;
    /// <summary>
    /// Slot (1 or 2) that the perk list is filling, set by the two slot buttons on the Play screen.
    /// </summary>
    private int PerkSlot = 1;





    /// <summary>
    /// Restores the saved weapon and perks, hides every overlay, sizes text to the screen height,
    /// hooks up billing, and then shows the Play screen. Because everything is hidden first and the
    /// Play pieces are shown after, only play_back and the two counters are visible at start,
    /// whatever the scene was saved with.
    /// </summary>
    void Start()
    {
        // Both loads must come first, because OnGUI reads Global.CURRENT_WEAPON, PERKNUM1 and
        // PERKNUM2 for the Play screen on its first pass.
        Global.LoadCurrentWeaponchik();
        Global.LoadPerks();


        // Everything starts hidden; OnGUI then enables the pieces that belong to each state.
        GameObject.Find("play_back").guiTexture.enabled = false;
        GameObject.Find("weapon_back").guiTexture.enabled = false;
        GameObject.Find("bygold_back").guiTexture.enabled = false;
        GameObject.Find("weapon_in_weaponback").guiTexture.enabled = false;
        GameObject.Find("youdonthave").guiTexture.enabled = false;
        GameObject.Find("youdonthavesilver").guiTexture.enabled = false;
        GameObject.Find("results_back").guiTexture.enabled = false;
        GameObject.Find("options_back").guiTexture.enabled = false;
        GameObject.Find("options_controller").guiTexture.enabled = false;
        GameObject.Find("sound_on").guiTexture.enabled = false;
        GameObject.Find("music_on").guiTexture.enabled = false;
        GameObject.Find("loading").guiTexture.enabled = false;
        GameObject.Find("weapon_in_play").guiTexture.enabled = false;
        GameObject.Find("allweapons").guiTexture.enabled = false;
        GameObject.Find("weapon_in_allweapons").guiTexture.enabled = false;
        GameObject.Find("lock").guiTexture.enabled = false;
        GameObject.Find("bought_frame").guiTexture.enabled = false;
        GameObject.Find("Money1").guiText.enabled = false;
        GameObject.Find("CostMoney1").guiText.enabled = false;
        GameObject.Find("CostGold1").guiText.enabled = false;
        GameObject.Find("Grenades").guiText.enabled = false;
        GameObject.Find("Health").guiText.enabled = false;
        GameObject.Find("MoneyGold").guiText.enabled = false;
        GameObject.Find("WeapAccur").guiText.enabled = false;
        GameObject.Find("WeapDamag").guiText.enabled = false;
        GameObject.Find("WeapHolder").guiText.enabled = false;


        // Font sizes are integer fractions of the screen height so text scales with resolution. On
        // a screen 720 pixels high, /20 gives 36, /15 gives 48 and /26 gives 27.
        GameObject.Find("Money1").guiText.fontSize = Screen.height / 20;
        GameObject.Find("Gold1").guiText.fontSize = Screen.height / 20;
        GameObject.Find("CostMoney1").guiText.fontSize = Screen.height / 20;
        GameObject.Find("CostGold1").guiText.fontSize = Screen.height / 20;
        GameObject.Find("Grenades").guiText.fontSize = Screen.height / 20;
        GameObject.Find("Health").guiText.fontSize = Screen.height / 20;
        GameObject.Find("MoneyGold").guiText.fontSize = Screen.height / 15;
        GameObject.Find("WeapAccur").guiText.fontSize = Screen.height / 26;
        GameObject.Find("WeapDamag").guiText.fontSize = Screen.height / 26;
        GameObject.Find("WeapHolder").guiText.fontSize = Screen.height / 26;
        GameObject.Find("WeaponName").guiText.fontSize = Screen.height / 15;
        // Billing is set up before the purchase events are subscribed. The ByGold buttons call
        // init again before each purchase.
        GoogleIAB.init("YOUR_GOOGLE_PLAY_LICENSE_KEY");
        // A successful purchase is consumed at once, and only the consume callback credits gold,
        // so a purchase whose consume never succeeds adds nothing.
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        // Same Play-screen setup the sidebar Play button performs; delay 500 keeps every gated
        // button idle for the first 25 fixed steps.
        state = State.Play;
        delay = 500;
        GameObject.Find("play_back").guiTexture.enabled = true;
        GameObject.Find("weapon_back").guiTexture.enabled = false;
        GameObject.Find("bygold_back").guiTexture.enabled = false;
        GameObject.Find("weapon_in_weaponback").guiTexture.enabled = false;
        GameObject.Find("results_back").guiTexture.enabled = false;
        GameObject.Find("options_back").guiTexture.enabled = false;
        GameObject.Find("options_controller").guiTexture.enabled = false;
        GameObject.Find("Grenades").guiText.enabled = true;
        GameObject.Find("Health").guiText.enabled = true;
    }


    /// <summary>
    /// Answers any successful purchase by consuming the product id rebuilt from
    /// Global.GOLD_PURCHAISING rather than from the purchase argument. That field must therefore
    /// still hold the pack size set by the button that began the purchase; for the 1000 pack the id
    /// is "gold1000".
    /// </summary>
    private void purchaseSucceededEvent(GooglePurchase purchase)
    {
        GoogleIAB.consumeProduct("gold"+Global.GOLD_PURCHAISING);
    }

    /// <summary>
    /// Credits the pack size once the consume succeeds, again read from Global.GOLD_PURCHAISING.
    /// For the 20000 pack this calls ADD_GOLD(20000).
    /// </summary>
    private void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Global.ADD_GOLD(Global.GOLD_PURCHAISING);
    }

    /// <summary>
    /// Counts both timers down by 20 per fixed step. delay can end a little below zero (150 reaches
    /// -10), and the &lt;= 0 tests still treat that as ready. slideTimer starts at 100 and lands
    /// exactly on 0.
    /// </summary>
    void FixedUpdate()
    {
        if (slideTimer > 0)
        {
            slideTimer -= 20;
        }
        if (delay > 0)
        {
            delay -= 20;
        }
    }

    /// <summary>
    /// Runs the whole menu on every GUI event. Sections are checked top to bottom in one pass, so a
    /// state set early in the pass is already seen by later sections. That is why each transition
    /// sets delay: for example, Weapon to ByGold sets delay to 1000, so the ByGold back button,
    /// tested later in the same pass with the same rectangle, stays idle instead of switching
    /// straight back.
    /// </summary>
    void OnGUI()
    {
        // m is the first touch in pixels with a top-left origin, or (-1,-1) with no touch. (-1,-1)
        // fails every rectangle, because all lower bounds are at least 0 and the tests are strict.
        Vector2 m = touch();

        // Sidebar Play button (x 4–30%, y 0–23%). Like the other sidebar buttons, it works from
        // any state while no dialog is open.
        if (m.x > Width(4) && m.x < Width(30) && m.y > Height(0) && m.y < Height(23))
        {
            if (delay <= 0 && !isDialogOpen)
            {
                state = State.Play;
                delay = 500;
                if (Global.IS_SOUND_ON())
                {
                    GameObject.Find("btn_click").audio.Play();
                }
                GameObject.Find("play_back").guiTexture.enabled = true;
                GameObject.Find("weapon_back").guiTexture.enabled = false;
                GameObject.Find("bygold_back").guiTexture.enabled = false;
                GameObject.Find("weapon_in_weaponback").guiTexture.enabled = false;
                GameObject.Find("results_back").guiTexture.enabled = false;
                GameObject.Find("options_back").guiTexture.enabled = false;
                GameObject.Find("options_controller").guiTexture.enabled = false;
                GameObject.Find("Grenades").guiText.enabled = true;
                GameObject.Find("Health").guiText.enabled = true;
            }
        }

        // Home screen: start a run, open the weapon picker or a perk slot, buy grenades or
        // medkits, open help, and show the equipped weapon and perks.
        if (state == State.Play)
        {
            // Start button (x 60–90%, y 70–95%). The loading picture is enabled, and delay 50000
            // freezes every gated button for 2500 fixed steps while the scene loads.
            if (m.x > Width(60) && m.x < Width(90) && m.y > Height(70) && m.y < Height(95))
            {
                if (delay <= 0 && !isDialogOpen)
                {
                    GameObject.Find("loading").guiTexture.enabled = true;
                    delay = 50000;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }


                    // Run defaults come first; perks 5, 6 and 7 then move the start further on.
                    // The checks run in that order, so the last match wins: perk 5 in slot 1 and
                    // perk 7 in slot 2 would give METRES 5000 and level 8. The perk list lets only
                    // one of these three be equipped at a time.
                    Global.METRES = 0;
                    Global.CUR_LEVEL = 1;
                    if (Global.PERKNUM1 == 5 || Global.PERKNUM2 == 5) { Global.METRES = 1000; Global.CUR_LEVEL = 3; }
                    if (Global.PERKNUM1 == 6 || Global.PERKNUM2 == 6) { Global.METRES = 3000; Global.CUR_LEVEL = 6; }
                    if (Global.PERKNUM1 == 7 || Global.PERKNUM2 == 7) { Global.METRES = 5000; Global.CUR_LEVEL = 8; }

                    // Resets the per-run counters and the player and zombie state before the scene
                    // load begins.
                    Global.addAmo = 0;
                    Global.killedMonsters = 0;
                    Global.IS_NOT_PAUSED = true;
                    PlayerMovement.HEALTH = 20;
                    ZombieMovement.RELOAD();
                    // Loads the scene for CUR_LEVEL; see StartLevel.
                    StartCoroutine("StartLevel");
                }
            }
            // Weapon-picker button (x 30–60%, y 50–60%). The picker opens on the weapon now
            // equipped.
            if (m.x > Width(30) && m.x < Width(60) && m.y > Height(50) && m.y < Height(60))
            {
                if (delay <= 0 && !isDialogOpen)
                {
                    delay = 500;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }


                    weapon_choosen = Global.CURRENT_WEAPON;
                    state = State.AllWeapons;
                }
            }
            // The two slot buttons (x 60–80% and 80–100%) open the same perk list; PerkSlot
            // records which slot the choice will fill.
            if (m.x > Width(60) && m.x < Width(80) && m.y > Height(50) && m.y < Height(60))
            {
                if (delay <= 0 && !isDialogOpen)
                {
                    delay = 500;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }

                    PerkSlot = 1;
                    state = State.nepku_xyepku;
                }
            }
            if (m.x > Width(80) && m.x < Width(100) && m.y > Height(50) && m.y < Height(60))
            {
                if (delay <= 0 && !isDialogOpen)
                {
                    delay = 500;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }

                    PerkSlot = 2;
                    state = State.nepku_xyepku;
                }
            }



            // Refreshed on every pass, so a newly equipped weapon or a changed counter shows at
            // once. GetWeaponPicture returns null outside 0..18, so CURRENT_WEAPON must stay in
            // that range here.
            GameObject.Find("weapon_in_play").guiTexture.enabled = true;
            GameObject.Find("weapon_in_play").guiTexture.texture = GetWeaponPicture(Global.CURRENT_WEAPON).guiTexture.texture;
            GameObject.Find("Grenades").guiText.text = Global.Grenades.ToString();
            GameObject.Find("Health").guiText.text = Global.Medkits.ToString();


            // Grenade and medkit buttons each cost 1000 money and stop at 5. With 2500 money and 4
            // grenades, one tap leaves 1500 money and 5 grenades; later taps do nothing.
            if (m.x > Width(40) && m.x < Width(60) && m.y > Height(65) && m.y < Height(80))
            {
                if (delay <= 0 && !isDialogOpen && Global.GET_MONEY() >= 1000 && Global.Grenades < 5)
                {
                    delay = 500;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    // The count and the balance change together, only after both the money and the
                    // cap checks pass.
                    Global.Grenades++;
                    Global.ADD_MONEY(-1000);
                }
            }
            if (m.x > Width(40) && m.x < Width(60) && m.y > Height(80) && m.y < Height(100))
            {
                if (delay <= 0 && !isDialogOpen && Global.GET_MONEY() >= 1000 && Global.Medkits < 5)
                {
                    delay = 500;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    Global.Medkits++;
                    Global.ADD_MONEY(-1000);
                }
            }


            // Help button in the top-right corner (x 90–100%, y 0–20%). HELP only shows help_text,
            // and the player leaves it through the sidebar.
            if (m.x > Width(90) && m.x < Width(100) && m.y > Height(0) && m.y < Height(20))
            {
                if (delay <= 0 && !isDialogOpen)
                {
                    delay = 500;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    state = State.HELP;
                }
            }



            // The slot icons borrow the texture of the scene object named "perk" plus the perk
            // number; PERKNUM1 = 3 reads "perk3".
            GameObject.Find("UserPerk1").guiTexture.enabled = true;
            GameObject.Find("UserPerk2").guiTexture.enabled = true;
            GameObject.Find("UserPerk1").guiTexture.texture = GameObject.Find("perk" + Global.PERKNUM1).guiTexture.texture;
            GameObject.Find("UserPerk2").guiTexture.texture = GameObject.Find("perk" + Global.PERKNUM2).guiTexture.texture;


        }
        else
        {
            // Leaving Play hides its pieces. This branch runs on every pass in the other states,
            // not only once.
            GameObject.Find("UserPerk1").guiTexture.enabled = false;
            GameObject.Find("UserPerk2").guiTexture.enabled = false;


            GameObject.Find("weapon_in_play").guiTexture.enabled = false;
            GameObject.Find("loading").guiTexture.enabled = false;
            GameObject.Find("play_back").guiTexture.enabled = false;
            GameObject.Find("Grenades").guiText.enabled = false;
            GameObject.Find("Health").guiText.enabled = false;
        }



        // Picker over weapons 0..18; only owned weapons can be equipped.
        if (state == State.AllWeapons)
        {
            GameObject.Find("allweapons").guiTexture.enabled = true;
            GameObject.Find("weapon_in_allweapons").guiTexture.enabled = true;


            // Whole-screen swipe: a leftward drag gives +1 and a rightward drag -1 (see Slide).
            // delay 150 spaces out repeated swipe steps.
            int dist = Slide(0.0f, 0.0f, Width(100), Height(100));

            if (dist != 0 && delay <= 0)
            {
                delay = 150;
                if (Global.IS_SOUND_ON())
                {
                    GameObject.Find("slide").audio.Play();
                }

                // Swipes are not bounded here, so the index can briefly leave 0..18 until the
                // clamp below.
                weapon_choosen += dist;
            }


            // Left and right arrow strips (x 35–40% and 85–95%, y 10–70%) move one step and stop
            // at 0 and 18.
            if (m.x > Width(35) && m.x < Width(40) && m.y > Height(10) && m.y < Height(70))
            {
                if (delay <= 0 && !isDialogOpen && weapon_choosen > 0)
                {
                    weapon_choosen--;
                    delay = 300;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                }
            }
            if (m.x > Width(85) && m.x < Width(95) && m.y > Height(10) && m.y < Height(70))
            {
                if (delay <= 0 && !isDialogOpen && weapon_choosen < 18)
                {
                    weapon_choosen++;
                    delay = 300;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                }
            }


            // Clamps after both swipe and arrows, before the index selects a texture; 20 becomes
            // 18 and -1 becomes 0.
            if (weapon_choosen < 0) weapon_choosen = 0;
            if (weapon_choosen > 18) weapon_choosen = 18;


            // Maps the index to its picture, in the same order as GetWeaponPicture. The index is
            // also the weapon number passed to Global and Weapon.
            if (weapon_choosen == 0) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("2Beretta").guiTexture.texture;
            if (weapon_choosen == 1) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("1Glock").guiTexture.texture;
            if (weapon_choosen == 2) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("3Colt").guiTexture.texture;
            if (weapon_choosen == 3) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("5HKUmp").guiTexture.texture;
            if (weapon_choosen == 4) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("7UZI").guiTexture.texture;
            if (weapon_choosen == 5) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("4mp5").guiTexture.texture;
            if (weapon_choosen == 6) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("14Vintorez").guiTexture.texture;
            if (weapon_choosen == 7) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("6FNP90").guiTexture.texture;
            if (weapon_choosen == 8) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("10AK74").guiTexture.texture;
            if (weapon_choosen == 9) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("12AK47").guiTexture.texture;
            if (weapon_choosen == 10) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("8Sawed-OffShotgun").guiTexture.texture;
            if (weapon_choosen == 11) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("9ACMShotgun").guiTexture.texture;
            if (weapon_choosen == 12) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("11M16").guiTexture.texture;
            if (weapon_choosen == 13) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("18Rocket").guiTexture.texture;
            if (weapon_choosen == 14) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("16QBZ95").guiTexture.texture;
            if (weapon_choosen == 15) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("17RealRifle").guiTexture.texture;
            if (weapon_choosen == 16) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("13IonRifle").guiTexture.texture;
            if (weapon_choosen == 17) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("15Plasma").guiTexture.texture;
            if (weapon_choosen == 18) GameObject.Find("weapon_in_allweapons").guiTexture.texture = GameObject.Find("19Gauss").guiTexture.texture;


            // The lock overlay covers any weapon Global does not list as bought.
            if (Global.IS_WEAPON_BOUGHT(weapon_choosen))
            {
                GameObject.Find("lock").guiTexture.enabled = false;
            }
            else
            {
                GameObject.Find("lock").guiTexture.enabled = true;
            }


            // Equip button (x 60–100%, y 70–95%), for owned weapons only. It saves the choice,
            // copies the shown picture to the Play screen and returns to Play.
            if (m.x > Width(60) && m.x < Width(100) && m.y > Height(70) && m.y < Height(95))
            {
                if (delay <= 0 && !isDialogOpen && Global.IS_WEAPON_BOUGHT(weapon_choosen))
                {
                    delay = 1000;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    Global.CURRENT_WEAPON = weapon_choosen;
                    // Persists the choice, so Start's LoadCurrentWeaponchik restores it in the
                    // next session.
                    Global.SaveCurrentWeaponchik(weapon_choosen);
                    GameObject.Find("weapon_in_play").guiTexture.texture = GameObject.Find("weapon_in_allweapons").guiTexture.texture;

                    state = State.Play;
                    GameObject.Find("play_back").guiTexture.enabled = true;

                    GameObject.Find("Grenades").guiText.enabled = true;
                    GameObject.Find("Health").guiText.enabled = true;
                }
            }

            // Loads the browsed weapon's stats into Weapon's statics, which the stats block below
            // displays. This still runs in the pass where equipping switched the state to Play,
            // because the block was entered before the switch.
            Weapon.SetWeapon(weapon_choosen);
        }
        else
        {
            GameObject.Find("allweapons").guiTexture.enabled = false;
            GameObject.Find("weapon_in_allweapons").guiTexture.enabled = false;
            GameObject.Find("lock").guiTexture.enabled = false;
        }



        // Stats panel for the picker and the shop, filled from whatever Weapon.SetWeapon last
        // loaded. In Weapon state that load happens further down the pass, so the text shows the
        // values loaded on the previous pass.
        if (state == State.AllWeapons || state == State.Weapon)
        {
            GameObject.Find("WeapAccur").guiText.enabled = true;
            GameObject.Find("WeapDamag").guiText.enabled = true;
            GameObject.Find("WeapHolder").guiText.enabled = true;
            GameObject.Find("WeaponName").guiText.enabled = true;
            // Accuracy is scaled by 10000/130 and truncated to an int, so an ACCURACY of 1.0 reads
            // "76%". Damage bounds are multiplied by 100, so 2 and 3 read "200-300 HP".
            GameObject.Find("WeapAccur").guiText.text = (int)(Weapon.ACCURACY * 10000 / 130) + "%";
            GameObject.Find("WeapDamag").guiText.text = (Weapon.DAMAGE_MIN * 100) + "-" + (Weapon.DAMAGE_MAX * 100) + " HP";
            GameObject.Find("WeapHolder").guiText.text = Weapon.HOLDER + " Bullets";
            GameObject.Find("WeaponName").guiText.text = Weapon.KIND.ToString();
        }
        else
        {
            GameObject.Find("WeapAccur").guiText.enabled = false;
            GameObject.Find("WeapDamag").guiText.enabled = false;
            GameObject.Find("WeapHolder").guiText.enabled = false;
            GameObject.Find("WeaponName").guiText.enabled = false;
        }






        // Perk list for the slot in PerkSlot: moves the PERKS panel on screen and marks each of
        // perks 1..7 as opened (OK) or not (NO).
        if (state == State.nepku_xyepku)
        {
            // The else branch parks the panel at y 50; 0.07 brings it into view.
            GameObject.Find("PERKS").transform.position = new Vector3(0, 0.07f, 0);
            // Only the matching marker is enabled here; both markers are turned off when the state
            // is left.
            for (int i = 1; i < 8; i++)
            {
                if (Global.IS_PERK_OPENED(i))
                {
                    GameObject.Find("Perk" + i + "OK").guiTexture.enabled = true;
                }
                else
                {
                    GameObject.Find("Perk" + i + "NO").guiTexture.enabled = true;
                }
            }

            // Seven rows, each 12% high, run from y 8% to 92% across x 30–100%, one row per perk
            // in order.
            if (m.x > Width(30) && m.x < Width(100) && m.y > Height(8) && m.y < Height(20))
            {

                // A perk already in the other slot cannot be picked again. An opened perk goes to
                // USEPERK to be equipped; any other goes to BUYPERK.
                if ((PerkSlot == 1 && Global.PERKNUM2 != 1) || (PerkSlot == 2 && Global.PERKNUM1 != 1))
                    if (delay <= 0 && !isDialogOpen)
                    {
                        delay = 300;
                        if (Global.IS_SOUND_ON())
                        {
                            GameObject.Find("btn_click").audio.Play();
                        }

                        // ChousenPerk is set before the state changes because both panels read it
                        // on the next section of this pass.
                        ChousenPerk = 1;

                        if (Global.IS_PERK_OPENED(ChousenPerk))
                        {

                            state = State.USEPERK;
                        }
                        else
                        {
                            state = State.BUYPERK;
                        }


                    }
            }

            if (m.x > Width(30) && m.x < Width(100) && m.y > Height(20) && m.y < Height(32))
            {
                if ((PerkSlot == 1 && Global.PERKNUM2 != 2) || (PerkSlot == 2 && Global.PERKNUM1 != 2))
                    if (delay <= 0 && !isDialogOpen)
                    {
                        delay = 300;
                        if (Global.IS_SOUND_ON())
                        {
                            GameObject.Find("btn_click").audio.Play();
                        }

                        ChousenPerk = 2;

                        if (Global.IS_PERK_OPENED(ChousenPerk))
                        {

                            state = State.USEPERK;
                        }
                        else
                        {
                            state = State.BUYPERK;
                        }


                    }
            }

            if (m.x > Width(30) && m.x < Width(100) && m.y > Height(32) && m.y < Height(44))
            {
                if ((PerkSlot == 1 && Global.PERKNUM2 != 3) || (PerkSlot == 2 && Global.PERKNUM1 != 3))
                    if (delay <= 0 && !isDialogOpen)
                    {
                        delay = 300;
                        if (Global.IS_SOUND_ON())
                        {
                            GameObject.Find("btn_click").audio.Play();
                        }

                        ChousenPerk = 3;

                        if (Global.IS_PERK_OPENED(ChousenPerk))
                        {

                            state = State.USEPERK;
                        }
                        else
                        {
                            state = State.BUYPERK;
                        }


                    }
            }

            if (m.x > Width(30) && m.x < Width(100) && m.y > Height(44) && m.y < Height(56))
            {
                if ((PerkSlot == 1 && Global.PERKNUM2 != 4) || (PerkSlot == 2 && Global.PERKNUM1 != 4))
                    if (delay <= 0 && !isDialogOpen)
                    {
                        delay = 300;
                        if (Global.IS_SOUND_ON())
                        {
                            GameObject.Find("btn_click").audio.Play();
                        }

                        ChousenPerk = 4;

                        if (Global.IS_PERK_OPENED(ChousenPerk))
                        {

                            state = State.USEPERK;
                        }
                        else
                        {
                            state = State.BUYPERK;
                        }


                    }
            }


            // Perks 5, 6 and 7 exclude one another across the two slots: each of these rows is
            // refused while the other slot holds any of them. For example, with PERKNUM2 = 6 and
            // PerkSlot 1, tapping row 5 fails the middle check, and nothing happens.
            if (m.x > Width(30) && m.x < Width(100) && m.y > Height(56) && m.y < Height(68))
            {
                if ((PerkSlot == 1 && Global.PERKNUM2 != 7) || (PerkSlot == 2 && Global.PERKNUM1 != 7))
                    if ((PerkSlot == 1 && Global.PERKNUM2 != 6) || (PerkSlot == 2 && Global.PERKNUM1 != 6))
                        if ((PerkSlot == 1 && Global.PERKNUM2 != 5) || (PerkSlot == 2 && Global.PERKNUM1 != 5))
                            if (delay <= 0 && !isDialogOpen)
                            {
                                delay = 300;
                                if (Global.IS_SOUND_ON())
                                {
                                    GameObject.Find("btn_click").audio.Play();
                                }

                                ChousenPerk = 5;

                                if (Global.IS_PERK_OPENED(ChousenPerk))
                                {

                                    state = State.USEPERK;
                                }
                                else
                                {
                                    state = State.BUYPERK;
                                }


                            }
            }

            // Same three-way exclusion as row 5, for perk 6.
            if (m.x > Width(30) && m.x < Width(100) && m.y > Height(68) && m.y < Height(80))
            {
                if ((PerkSlot == 1 && Global.PERKNUM2 != 7) || (PerkSlot == 2 && Global.PERKNUM1 != 7))
                    if ((PerkSlot == 1 && Global.PERKNUM2 != 6) || (PerkSlot == 2 && Global.PERKNUM1 != 6))
                        if ((PerkSlot == 1 && Global.PERKNUM2 != 5) || (PerkSlot == 2 && Global.PERKNUM1 != 5))
                            if (delay <= 0 && !isDialogOpen)
                            {
                                delay = 300;
                                if (Global.IS_SOUND_ON())
                                {
                                    GameObject.Find("btn_click").audio.Play();
                                }

                                ChousenPerk = 6;

                                if (Global.IS_PERK_OPENED(ChousenPerk))
                                {

                                    state = State.USEPERK;
                                }
                                else
                                {
                                    state = State.BUYPERK;
                                }


                            }
            }

            // Same three-way exclusion, for perk 7.
            if (m.x > Width(30) && m.x < Width(100) && m.y > Height(80) && m.y < Height(92))
            {
                if ((PerkSlot == 1 && Global.PERKNUM2 != 7) || (PerkSlot == 2 && Global.PERKNUM1 != 7))
                    if ((PerkSlot == 1 && Global.PERKNUM2 != 6) || (PerkSlot == 2 && Global.PERKNUM1 != 6))
                        if ((PerkSlot == 1 && Global.PERKNUM2 != 5) || (PerkSlot == 2 && Global.PERKNUM1 != 5))
                            if (delay <= 0 && !isDialogOpen)
                            {
                                delay = 300;
                                if (Global.IS_SOUND_ON())
                                {
                                    GameObject.Find("btn_click").audio.Play();
                                }

                                ChousenPerk = 7;

                                if (Global.IS_PERK_OPENED(ChousenPerk))
                                {

                                    state = State.USEPERK;
                                }
                                else
                                {
                                    state = State.BUYPERK;
                                }


                            }
            }
        }
        else
        {

            GameObject.Find("PERKS").transform.position = new Vector3(0, 50, 0);
            for (int i = 1; i < 8; i++)
            {
                GameObject.Find("Perk" + i + "OK").guiTexture.enabled = false;
                GameObject.Find("Perk" + i + "NO").guiTexture.enabled = false;
            }
        }


        // Equip panel for an opened perk. Its confirm button writes the perk into the slot chosen
        // on the Play screen.
        if (state == State.USEPERK)
        {
            GameObject.Find("UsePerk").guiTexture.enabled = true;

            GameObject.Find("PerkName").guiText.enabled = true;
            GameObject.Find("PerkName").guiText.fontSize = Screen.height / 15;
            GameObject.Find("PerkName").guiText.text = Perks.GET_NAME(ChousenPerk);

            GameObject.Find("PerkDescription").guiText.enabled = true;
            GameObject.Find("PerkDescription").guiText.fontSize = Screen.height / 25;
            GameObject.Find("PerkDescription").guiText.text = Perks.GET_DISCRIPTION(ChousenPerk);

            // Confirm button (x 50–80%, y 60–80%): stores the perk in its slot, saves both slots
            // and rebuilds the Play screen.
            if (m.x > Width(50) && m.x < Width(80) && m.y > Height(60) && m.y < Height(80))
            {
                if (delay <= 0 && !isDialogOpen)
                {
                    delay = 300;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    if (PerkSlot == 1) Global.PERKNUM1 = ChousenPerk;
                    if (PerkSlot == 2) Global.PERKNUM2 = ChousenPerk;
                    // Saved at once, so Start's LoadPerks restores both slots in the next session.
                    Global.SavePerks();
                    GameObject.Find("play_back").guiTexture.enabled = true;
                    GameObject.Find("weapon_back").guiTexture.enabled = false;
                    GameObject.Find("bygold_back").guiTexture.enabled = false;
                    GameObject.Find("weapon_in_weaponback").guiTexture.enabled = false;
                    GameObject.Find("results_back").guiTexture.enabled = false;
                    GameObject.Find("options_back").guiTexture.enabled = false;
                    GameObject.Find("options_controller").guiTexture.enabled = false;
                    GameObject.Find("Grenades").guiText.enabled = true;
                    GameObject.Find("Health").guiText.enabled = true;



                    state = State.Play;
                }
            }
        }
        else
        {
            GameObject.Find("UsePerk").guiTexture.enabled = false;


            // Buy panel, reached only for perks not yet opened.
            if (state == State.BUYPERK)
            {
                GameObject.Find("BuyPerk").guiTexture.enabled = true;

                GameObject.Find("CostGold").guiText.enabled = true;
                GameObject.Find("CostSilver").guiText.enabled = true;
                GameObject.Find("PerkName").guiText.enabled = true;
                GameObject.Find("PerkName").guiText.fontSize = Screen.height / 15;
                GameObject.Find("CostGold").guiText.fontSize = Screen.height / 15;
                GameObject.Find("CostSilver").guiText.fontSize = Screen.height / 15;

                GameObject.Find("PerkName").guiText.text = Perks.GET_NAME(ChousenPerk);
                GameObject.Find("CostGold").guiText.text = Perks.GET_COST_GOLD(ChousenPerk).ToString();
                GameObject.Find("CostSilver").guiText.text = Perks.GET_COST_SILVER(ChousenPerk).ToString();

                GameObject.Find("PerkDescription").guiText.enabled = true;
                GameObject.Find("PerkDescription").guiText.fontSize = Screen.height / 25;
                GameObject.Find("PerkDescription").guiText.text = Perks.GET_DISCRIPTION(ChousenPerk);

                // The silver button (x 30–60%) pays the perk's silver price from money. The gold
                // button (x 70–100%) pays its gold price from gold. Each opens the perk and
                // returns to the list, where that row now leads to USEPERK.
                if (m.x > Width(30) && m.x < Width(60) && m.y > Height(60) && m.y < Height(80))
                {
                    if (delay <= 0 && !isDialogOpen && Global.GET_MONEY() >= Perks.GET_COST_SILVER(ChousenPerk))
                    {
                        delay = 300;
                        if (Global.IS_SOUND_ON())
                        {
                            GameObject.Find("btn_click").audio.Play();
                        }
                        // The same price the check above used is subtracted, so the balance cannot
                        // go below zero through this button.
                        Global.ADD_MONEY(-Perks.GET_COST_SILVER(ChousenPerk));
                        Global.PERK_OPEN(ChousenPerk);
                        state = State.nepku_xyepku;
                    }
                }

                if (m.x > Width(70) && m.x < Width(100) && m.y > Height(60) && m.y < Height(80))
                {
                    if (delay <= 0 && !isDialogOpen && Global.GET_GOLD() >= Perks.GET_COST_GOLD(ChousenPerk))
                    {
                        delay = 300;
                        if (Global.IS_SOUND_ON())
                        {
                            GameObject.Find("btn_click").audio.Play();
                        }
                        Global.ADD_GOLD(-Perks.GET_COST_GOLD(ChousenPerk));
                        Global.PERK_OPEN(ChousenPerk);
                        state = State.nepku_xyepku;
                    }
                }
            }
            else
            {
                // Texts shared by both panels are hidden only when neither panel is showing,
                // because this branch sits inside the not-USEPERK branch.
                GameObject.Find("CostGold").guiText.enabled = false;
                GameObject.Find("CostSilver").guiText.enabled = false;
                GameObject.Find("PerkName").guiText.enabled = false;
                GameObject.Find("PerkDescription").guiText.enabled = false;




                GameObject.Find("BuyPerk").guiTexture.enabled = false;
            }
        }












        // Sidebar Weapon button (y 23–43%) opens the shop at the last browsed index.
        if (m.x > Width(4) && m.x < Width(30) && m.y > Height(23) && m.y < Height(43))
        {
            if (delay <= 0 && !isDialogOpen)
            {
                state = State.Weapon;
                delay = 1000;
                if (Global.IS_SOUND_ON())
                {
                    GameObject.Find("btn_click").audio.Play();
                }
                GameObject.Find("play_back").guiTexture.enabled = false;
                GameObject.Find("weapon_back").guiTexture.enabled = true;
                GameObject.Find("bygold_back").guiTexture.enabled = false;
                GameObject.Find("weapon_in_weaponback").guiTexture.enabled = true;
                GameObject.Find("results_back").guiTexture.enabled = false;
                GameObject.Find("options_back").guiTexture.enabled = false;
                GameObject.Find("options_controller").guiTexture.enabled = false;
            }
        }

        // Gold-shop button. It has no isDialogOpen test because both dialogs move the state away
        // from Weapon.
        if (state == State.Weapon)
            if (m.x > Width(70) && m.x < Width(95) && m.y > Height(4) && m.y < Height(20))
            {

                if (delay <= 0)
                {
                    state = State.ByGold;
                    delay = 1000;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    GameObject.Find("play_back").guiTexture.enabled = false;
                    GameObject.Find("weapon_back").guiTexture.enabled = false;
                    GameObject.Find("bygold_back").guiTexture.enabled = true;
                    GameObject.Find("weapon_in_weaponback").guiTexture.enabled = false;
                }
            }



        if (state == State.Weapon)
        {

            // Buy with gold. Weapon.SetWeapon loads the prices first. With enough gold, an unowned
            // weapon is paid for and marked bought but, unlike the money path, not equipped.
            // Without enough gold, the short-of-gold dialog opens. Tapping an owned weapon changes
            // nothing.
            if (state == State.Weapon && m.x > Width(75) && m.x < Width(95) && m.y > Height(80) && m.y < Height(96))
                if (delay <= 0)
                {
                    Weapon.SetWeapon(weap_in_wb);

                    if (Weapon.COST_GOLD <= Global.GET_GOLD())
                    {

                        if (!Global.IS_WEAPON_BOUGHT(weap_in_wb))
                        {
                            Global.ADD_GOLD(-1 * Weapon.COST_GOLD);
                            Global.BUY_WEAPON(weap_in_wb);
                            delay = 1000;
                        }
                    }
                    else
                    {
                        if (!Global.IS_WEAPON_BOUGHT(weap_in_wb))
                        {
                            state = State.YouDontHave;
                            delay = 1000;
                            if (Global.IS_SOUND_ON())
                            {
                                GameObject.Find("btn_click").audio.Play();
                            }

                            GameObject.Find("youdonthave").guiTexture.enabled = true;
                            // Blocks the sidebar and the shop buttons until one of the dialog's
                            // own buttons or Escape clears it.
                            isDialogOpen = true;
                        }
                    }
                }

            // Buy with money. SET_MONEY writes the reduced balance, and the weapon is also
            // equipped and saved as current. When money is short, the short-of-money dialog opens
            // instead.
            if (state == State.Weapon && m.x > Width(75) && m.x < Width(95) && m.y > Height(64) && m.y < Height(80))
                if (delay <= 0)
                {
                    Weapon.SetWeapon(weap_in_wb);

                    if (Weapon.COST_MONEY <= Global.GET_MONEY())
                    {

                        if (!Global.IS_WEAPON_BOUGHT(weap_in_wb))
                        {
                            Global.SET_MONEY(Global.GET_MONEY() - Weapon.COST_MONEY);
                            Global.BUY_WEAPON(weap_in_wb);
                            Global.CURRENT_WEAPON = weap_in_wb;
                            Global.SaveCurrentWeaponchik(weap_in_wb);
                            delay = 1000;
                        }
                    }
                    else if (!Global.IS_WEAPON_BOUGHT(weap_in_wb))
                    {
                        state = State.YouDontHaveSilver;
                        delay = 1000;
                        if (Global.IS_SOUND_ON())
                        {
                            GameObject.Find("btn_click").audio.Play();
                        }

                        GameObject.Find("youdonthavesilver").guiTexture.enabled = true;
                        isDialogOpen = true;
                    }
                }
        }



        // Short-of-gold dialog. The left button goes to the gold packs; the right button or Escape
        // returns to the shop. Both clear isDialogOpen, and Escape is not gated by delay.
        if (state == State.YouDontHave)
        {



            if (m.x > Width(20) && m.x < Width(50) && m.y > Height(50) && m.y < Height(80))
                if (delay <= 0)
                {
                    state = State.ByGold;
                    delay = 1000;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }

                    GameObject.Find("play_back").guiTexture.enabled = false;
                    GameObject.Find("weapon_back").guiTexture.enabled = false;
                    GameObject.Find("bygold_back").guiTexture.enabled = true;
                    GameObject.Find("weapon_in_weaponback").guiTexture.enabled = false;

                    isDialogOpen = false;
                    GameObject.Find("youdonthave").guiTexture.enabled = false;
                }

            if ((m.x > Width(50) && m.x < Width(80) && m.y > Height(50) && m.y < Height(80) && delay <= 0) || (Input.GetKeyDown(KeyCode.Escape)))
            {
                state = State.Weapon;
                delay = 1000;
                if (Global.IS_SOUND_ON())
                {
                    GameObject.Find("btn_click").audio.Play();
                }

                GameObject.Find("play_back").guiTexture.enabled = false;
                GameObject.Find("weapon_back").guiTexture.enabled = true;
                GameObject.Find("bygold_back").guiTexture.enabled = false;
                GameObject.Find("weapon_in_weaponback").guiTexture.enabled = true;
                isDialogOpen = false;
                GameObject.Find("youdonthave").guiTexture.enabled = false;

            }

            // MoneyGold shows the gold balance in this dialog and the money balance in the silver
            // dialog; it is hidden in all other states.
            GameObject.Find("MoneyGold").guiText.enabled = true;
            GameObject.Find("MoneyGold").guiText.text = Global.GET_GOLD().ToString();
        }
        else
        {
            GameObject.Find("MoneyGold").guiText.enabled = false;

            if (state == State.YouDontHaveSilver)
            {

                // One button (x 35–65%) or Escape closes this dialog back to the shop.
                if ((m.x > Width(35) && m.x < Width(65) && m.y > Height(50) && m.y < Height(80) && delay <= 0) || (Input.GetKeyDown(KeyCode.Escape)))
                {
                    state = State.Weapon;
                    delay = 1000;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }

                    GameObject.Find("play_back").guiTexture.enabled = false;
                    GameObject.Find("weapon_back").guiTexture.enabled = true;
                    GameObject.Find("bygold_back").guiTexture.enabled = false;
                    GameObject.Find("weapon_in_weaponback").guiTexture.enabled = true;
                    isDialogOpen = false;
                    GameObject.Find("youdonthavesilver").guiTexture.enabled = false;
                }

                GameObject.Find("MoneyGold").guiText.enabled = true;
                GameObject.Find("MoneyGold").guiText.text = Global.GET_MONEY().ToString();
            }
            else
                GameObject.Find("MoneyGold").guiText.enabled = false;
        }

        // Back from the gold packs to the shop. It uses the same rectangle as the button that
        // opened them, which is why both transitions set delay.
        if (state == State.ByGold)
            if (m.x > Width(70) && m.x < Width(95) && m.y > Height(4) && m.y < Height(20))
            {

                if (delay <= 0)
                {
                    state = State.Weapon;
                    delay = 1000;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }

                    GameObject.Find("play_back").guiTexture.enabled = false;
                    GameObject.Find("weapon_back").guiTexture.enabled = true;
                    GameObject.Find("bygold_back").guiTexture.enabled = false;
                    GameObject.Find("weapon_in_weaponback").guiTexture.enabled = true;
                }
            }



        // Four pack buttons, in rows 18% high from y 20% to 92%, sell 100, 1000, 20000 and 99999
        // gold. Each stores the pack size in Global.GOLD_PURCHAISING before purchaseProduct,
        // because the purchase callbacks read that field for the product to consume and the amount
        // to credit. The product id is "gold" plus the size.
        if (state == State.ByGold)
            if (m.x > Width(70) && m.x < Width(95) && m.y > Height(20) && m.y < Height(38))
            {

                if (delay <= 0)
                {
                    delay = 1000;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    Global.GOLD_PURCHAISING = 100;
                    GoogleIAB.init("YOUR_GOOGLE_PLAY_LICENSE_KEY");
                    GoogleIAB.purchaseProduct("gold100");
                }
            }


        if (state == State.ByGold)
            if (m.x > Width(70) && m.x < Width(95) && m.y > Height(38) && m.y < Height(56))
            {



                if (delay <= 0)
                {
                    delay = 1000;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    Global.GOLD_PURCHAISING = 1000;
                    GoogleIAB.init("YOUR_GOOGLE_PLAY_LICENSE_KEY");
                    GoogleIAB.purchaseProduct("gold1000");
                }
            }


        if (state == State.ByGold)
            if (m.x > Width(70) && m.x < Width(95) && m.y > Height(56) && m.y < Height(74))
            {
                if (delay <= 0)
                {
                    delay = 1000;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    Global.GOLD_PURCHAISING = 20000;
                    GoogleIAB.init("YOUR_GOOGLE_PLAY_LICENSE_KEY");
                    GoogleIAB.purchaseProduct("gold20000");
                }
            }


        if (state == State.ByGold)
            if (m.x > Width(70) && m.x < Width(95) && m.y > Height(74) && m.y < Height(92))
            {



                if (delay <= 0)
                {
                    delay = 1000;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    Global.GOLD_PURCHAISING = 99999;
                    GoogleIAB.init("YOUR_GOOGLE_PLAY_LICENSE_KEY");
                    GoogleIAB.purchaseProduct("gold99999");
                }
            }



        // Shop carousel, with the same swipe and arrow controls as the picker.
        if (state == State.Weapon)
        {
            int dist = Slide(0.0f, 0.0f, Width(100), Height(100));

            if (dist != 0 && delay <= 0)
            {
                delay = 150;
                if (Global.IS_SOUND_ON())
                {
                    GameObject.Find("slide").audio.Play();
                }
                weap_in_wb += dist;

                // Applied only after a swipe, bounding it by weap_in_wb_max; the arrows bound
                // themselves at 0 and the literal 18.
                if (weap_in_wb < 0) weap_in_wb = 0;
                if (weap_in_wb > weap_in_wb_max - 1) weap_in_wb = weap_in_wb_max - 1;
            }


            if (m.x > Width(35) && m.x < Width(40) && m.y > Height(10) && m.y < Height(70))
            {
                if (delay <= 0 && !isDialogOpen && weap_in_wb > 0)
                {
                    weap_in_wb--;
                    delay = 300;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                }
            }
            if (m.x > Width(85) && m.x < Width(95) && m.y > Height(10) && m.y < Height(70))
            {
                if (delay <= 0 && !isDialogOpen && weap_in_wb < 18)
                {
                    weap_in_wb++;
                    delay = 300;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                }
            }
            // Same index-to-picture order as the picker and GetWeaponPicture, so a shop index and
            // a picker index name the same weapon.
            if (weap_in_wb == 0) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("2Beretta").guiTexture.texture;
            if (weap_in_wb == 1) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("1Glock").guiTexture.texture;
            if (weap_in_wb == 2) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("3Colt").guiTexture.texture;
            if (weap_in_wb == 3) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("5HKUmp").guiTexture.texture;
            if (weap_in_wb == 4) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("7UZI").guiTexture.texture;
            if (weap_in_wb == 5) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("4mp5").guiTexture.texture;
            if (weap_in_wb == 6) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("14Vintorez").guiTexture.texture;
            if (weap_in_wb == 7) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("6FNP90").guiTexture.texture;
            if (weap_in_wb == 8) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("10AK74").guiTexture.texture;
            if (weap_in_wb == 9) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("12AK47").guiTexture.texture;
            if (weap_in_wb == 10) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("8Sawed-OffShotgun").guiTexture.texture;
            if (weap_in_wb == 11) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("9ACMShotgun").guiTexture.texture;
            if (weap_in_wb == 12) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("11M16").guiTexture.texture;
            if (weap_in_wb == 13) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("18Rocket").guiTexture.texture;
            if (weap_in_wb == 14) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("16QBZ95").guiTexture.texture;
            if (weap_in_wb == 15) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("17RealRifle").guiTexture.texture;
            if (weap_in_wb == 16) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("13IonRifle").guiTexture.texture;
            if (weap_in_wb == 17) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("15Plasma").guiTexture.texture;
            if (weap_in_wb == 18) GameObject.Find("weapon_in_weaponback").guiTexture.texture = GameObject.Find("19Gauss").guiTexture.texture;



            GameObject.Find("CostMoney1").guiText.enabled = true;
            GameObject.Find("CostGold1").guiText.enabled = true;


            // Prices are read after loading the shown index, so they always belong to the weapon
            // on screen.
            Weapon.SetWeapon(weap_in_wb);
            GameObject.Find("CostMoney1").guiText.text = Weapon.COST_MONEY.ToString();
            GameObject.Find("CostGold1").guiText.text = Weapon.COST_GOLD.ToString();


            // The bought frame marks weapons already owned; the buy buttons above do nothing for
            // these.
            if (Global.IS_WEAPON_BOUGHT(weap_in_wb))
            {
                GameObject.Find("bought_frame").guiTexture.enabled = true;

            }
            else
            {
                GameObject.Find("bought_frame").guiTexture.enabled = false;
            }

            Weapon.SetWeapon(weap_in_wb);

        }
        else
        {

            GameObject.Find("CostMoney1").guiText.enabled = false;
            GameObject.Find("CostGold1").guiText.enabled = false;
            GameObject.Find("bought_frame").guiTexture.enabled = false;
        }


        // Balances shown in the shop and on the gold packs, refreshed every pass so purchases show
        // at once.
        if (state == State.Weapon || state == State.ByGold)
        {
            GameObject.Find("Money1").guiText.enabled = true;
            GameObject.Find("Gold1").guiText.enabled = true;
            GameObject.Find("Money1").guiText.text = Global.GET_MONEY().ToString();
            GameObject.Find("Gold1").guiText.text = Global.GET_GOLD().ToString();
        }
        else
        {
            GameObject.Find("Money1").guiText.enabled = false;
            GameObject.Find("Gold1").guiText.enabled = false;
        }







        // Sidebar Results button (y 43–63%). The four figures are read from Global once, on entry.
        if (m.x > Width(4) && m.x < Width(30) && m.y > Height(43) && m.y < Height(63))
        {
            if (delay <= 0 && !isDialogOpen)
            {
                state = State.Results;
                delay = 1000;
                if (Global.IS_SOUND_ON())
                {
                    GameObject.Find("btn_click").audio.Play();
                }
                GameObject.Find("play_back").guiTexture.enabled = false;
                GameObject.Find("weapon_back").guiTexture.enabled = false;
                GameObject.Find("bygold_back").guiTexture.enabled = false;
                GameObject.Find("weapon_in_weaponback").guiTexture.enabled = false;
                GameObject.Find("results_back").guiTexture.enabled = true;
                GameObject.Find("options_back").guiTexture.enabled = false;
                GameObject.Find("options_controller").guiTexture.enabled = false;

                GameObject.Find("ResLastKills").guiText.enabled = true;
                GameObject.Find("ResLastRan").guiText.enabled = true;
                GameObject.Find("ResTotalKill").guiText.enabled = true;
                GameObject.Find("ResTotalRan").guiText.enabled = true;
                GameObject.Find("ResLastKills").guiText.fontSize = Screen.height / 15;
                GameObject.Find("ResLastRan").guiText.fontSize = Screen.height / 15;
                GameObject.Find("ResTotalKill").guiText.fontSize = Screen.height / 15;
                GameObject.Find("ResTotalRan").guiText.fontSize = Screen.height / 15;


                GameObject.Find("ResLastKills").guiText.text = Global.GET_LAST_KILL().ToString();
                GameObject.Find("ResLastRan").guiText.text = Global.GET_LAST_RAN().ToString();
                GameObject.Find("ResTotalKill").guiText.text = Global.GET_TOTAL_KILL().ToString();
                GameObject.Find("ResTotalRan").guiText.text = Global.GET_TOTAL_RAN().ToString();
            }
        }
        // The four result texts are hidden whenever the state is not Results, including the pass
        // right after leaving it.
        if (state != State.Results)
        {
            GameObject.Find("ResLastKills").guiText.enabled = false;
            GameObject.Find("ResLastRan").guiText.enabled = false;
            GameObject.Find("ResTotalKill").guiText.enabled = false;
            GameObject.Find("ResTotalRan").guiText.enabled = false;
        }



        // Sidebar Options button (y 63–83%). It copies the saved settings into the working fields
        // and shows the matching control picture and toggle marks.
        if (m.x > Width(4) && m.x < Width(30) && m.y > Height(63) && m.y < Height(83))
            if (delay <= 0 && !isDialogOpen)
            {
                is_sound_on = Global.IS_SOUND_ON();
                is_music_on = Global.IS_MUSIC_ON();
                // Accelerometer on maps to control 0 (tilt); off maps to 1.
                if (Global.IS_ACCELER_ON())
                {
                    control = 0;
                }
                else
                {
                    control = 1;
                }
                if (control == 0)
                {
                    GameObject.Find("options_controller").guiTexture.texture = GameObject.Find("option_tilt").guiTexture.texture;
                }
                if (control == 1)
                {
                    GameObject.Find("options_controller").guiTexture.texture = GameObject.Find("option_lr").guiTexture.texture;
                }
                state = State.Options;
                delay = 1000;
                if (Global.IS_SOUND_ON())
                {
                    GameObject.Find("btn_click").audio.Play();
                }
                GameObject.Find("play_back").guiTexture.enabled = false;
                GameObject.Find("weapon_back").guiTexture.enabled = false;
                GameObject.Find("bygold_back").guiTexture.enabled = false;
                GameObject.Find("weapon_in_weaponback").guiTexture.enabled = false;
                GameObject.Find("results_back").guiTexture.enabled = false;
                GameObject.Find("options_back").guiTexture.enabled = true;
                GameObject.Find("options_controller").guiTexture.enabled = true;
                if (is_sound_on)
                {
                    GameObject.Find("sound_on").guiTexture.enabled = true;
                }
                else
                {
                    GameObject.Find("sound_on").guiTexture.enabled = false;
                }
                if (is_music_on)
                {
                    GameObject.Find("music_on").guiTexture.enabled = true;
                }
                else
                {
                    GameObject.Find("music_on").guiTexture.enabled = false;
                }
            }





        // Options screen. A swipe or the arrows switch the control scheme, two toggles flip sound
        // and music, and the save button writes all three to Global.
        if (state == State.Options)
        {
            // With two schemes, each step simply toggles between 0 and 1. A swipe acts only when
            // delay < 20, and every detected swipe sets delay to 200, so swipes in quick
            // succession keep putting off the next change.
            if (Slide(0.0f, 0.0f, Width(100), Height(100)) != 0)
            {
                if (delay < 20)
                {
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("slide").audio.Play();
                    }

                    control++;
                    if (control == 2) { control = 0; }
                    if (control == 0)
                    {
                        GameObject.Find("options_controller").guiTexture.texture = GameObject.Find("option_tilt").guiTexture.texture;
                    }
                    if (control == 1)
                    {
                        GameObject.Find("options_controller").guiTexture.texture = GameObject.Find("option_lr").guiTexture.texture;
                    }
                }
                delay = 200;
            }


            if (m.x > Width(35) && m.x < Width(40) && m.y > Height(10) && m.y < Height(70))
            {
                if (delay <= 0 && !isDialogOpen)
                {
                    delay = 200;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    // Stepping down from 0 wraps to 1, which matches the wrap from 2 to 0 on the
                    // other arrow.
                    control--;
                    if (control < 0)
                    {
                        control = 1;
                    }
                    if (control == 0)
                    {
                        GameObject.Find("options_controller").guiTexture.texture = GameObject.Find("option_tilt").guiTexture.texture;
                    }
                    if (control == 1)
                    {
                        GameObject.Find("options_controller").guiTexture.texture = GameObject.Find("option_lr").guiTexture.texture;
                    }
                }
            }
            if (m.x > Width(85) && m.x < Width(95) && m.y > Height(10) && m.y < Height(70))
            {
                if (delay <= 0 && !isDialogOpen)
                {
                    delay = 200;
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    control++;
                    if (control == 2)
                    {
                        control = 0;
                    }
                    if (control == 0)
                    {
                        GameObject.Find("options_controller").guiTexture.texture = GameObject.Find("option_tilt").guiTexture.texture;
                    }
                    if (control == 1)
                    {
                        GameObject.Find("options_controller").guiTexture.texture = GameObject.Find("option_lr").guiTexture.texture;
                    }
                }
            }

            if (m.x > Width(30) && m.x < Width(45) && m.y > Height(70) && m.y < Height(95))
            {
                if (delay <= 0 && !isDialogOpen)
                {
                    // The click sound follows the saved setting, not the pending toggle.
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    delay = 1000;
                    // Only the working copy changes. Leaving Options without saving drops it,
                    // because the next entry reloads from Global.
                    is_sound_on = !is_sound_on;
                    if (is_sound_on)
                    {
                        GameObject.Find("sound_on").guiTexture.enabled = true;
                    }
                    else
                    {
                        GameObject.Find("sound_on").guiTexture.enabled = false;
                    }
                }
            }


            if (m.x > Width(45) && m.x < Width(60) && m.y > Height(70) && m.y < Height(95))
            {
                if (delay <= 0 && !isDialogOpen)
                {
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    delay = 1000;
                    is_music_on = !is_music_on;
                    if (is_music_on)
                    {
                        GameObject.Find("music_on").guiTexture.enabled = true;
                    }
                    else
                    {
                        GameObject.Find("music_on").guiTexture.enabled = false;
                    }
                }
            }


            // Save button (x 60–90%, y 70–95%) commits sound, music and the scheme; control 0
            // saves the accelerometer as on.
            if (m.x > Width(60) && m.x < Width(90) && m.y > Height(70) && m.y < Height(95))
            {
                if (delay <= 0 && !isDialogOpen)
                {
                    if (Global.IS_SOUND_ON())
                    {
                        GameObject.Find("btn_click").audio.Play();
                    }
                    delay = 1000;
                    Global.SET_SOUND(is_sound_on);
                    Global.SET_MUSIC(is_music_on);
                    if (control == 0)
                        Global.SET_ACCELER(true);
                    else
                        Global.SET_ACCELER(false);
                }
            }
        }
        else
        {
            GameObject.Find("music_on").guiTexture.enabled = false;
            GameObject.Find("sound_on").guiTexture.enabled = false;
        }





        // Sidebar Quit button (y 83–100%).
        if (m.x > Width(4) && m.x < Width(30) && m.y > Height(83) && m.y < Height(100))
        {
            if (delay <= 0 && !isDialogOpen)
            {
                if (Global.IS_SOUND_ON())
                {
                    GameObject.Find("btn_click").audio.Play();
                }
                Application.Quit();
            }
        }


        // help_text is the whole HELP screen; it is hidden in every other state.
        if (state == State.HELP)
            GameObject.Find("help_text").guiTexture.enabled = true;
        else
            GameObject.Find("help_text").guiTexture.enabled = false;
    }


    /// <summary>
    /// Reads only the first touch; mouse input is not used. y is flipped from Unity's bottom-left
    /// origin to top-left to match the Height() rectangles, so on a 720-high screen a touch at y
    /// 700 becomes 20.
    /// </summary>
    Vector2 touch()
    {
        if (Input.touches.Length > 0)
            return new Vector2(Input.touches[0].position.x, Height(100) - Input.touches[0].position.y);
        return new Vector2(-1, -1);
    }
    /// <summary>
    /// Detects a horizontal swipe in two phases driven by slideTimer. While the timer is 0, a touch
    /// inside the rectangle arms it to 100, and FixedUpdate then lowers it through 80, 60, 40 and
    /// 20. Only at 20, the one value inside the 0–30 window, is the finger's x compared with the
    /// stored start. A move of more than 5% of screen width to the left returns 1 and to the right
    /// returns -1; on a 1280-wide screen that is 64 pixels. Anything else, including a lifted
    /// finger, returns 0.
    /// </summary>
    int Slide(float minX, float minY, float maxX, float maxY)
    {
        if (slideTimer <= 0)
        {
            if (Input.touches.Length > 0)
            {
                if (Input.touches[0].position.x > minX)
                {
                    if (Input.touches[0].position.x < maxX)
                    {
                        if (Height(100) - Input.touches[0].position.y > minY)
                        {
                            if (Height(100) - Input.touches[0].position.y < maxY)
                            {
                                slideTimer = 100;
                            }
                        }
                    }
                }
                // The start point is stored on the call that arms the timer. After that the else
                // branch leaves it alone until the timer reaches 0.
                sliderVector = Input.touches[0].position;
            }
        }
        else
        {
            if (slideTimer > 0 && slideTimer < 30)
            {
                if (Input.touches.Length > 0)
                {
                    if (Input.touches[0].position.x - sliderVector.x < -1.0f * Width(5))
                        return 1;
                    if (Input.touches[0].position.x - sliderVector.x > Width(5))
                        return -1;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Pixel x at a percentage of screen width; Width(30) on a 1280-wide screen is 384. The cast to
    /// float comes before the multiply and divide, so the result is not truncated.
    /// </summary>
    float Width(int percent)
    {
        return (float)Screen.width * percent / 100;
    }
    /// <summary>
    /// Pixel y at a percentage of screen height, measured from the top once touch() has flipped the
    /// coordinates; Height(23) on a 720-high screen is 165.6.
    /// </summary>
    float Height(int percent)
    {
        return (float)Screen.height * percent / 100;
    }
    /// <summary>
    /// Starts the asynchronous load of the scene named after CUR_LEVEL, so level 3 loads "3lvl".
    /// The handle is kept in async.
    /// </summary>
    IEnumerator StartLevel()
    {
        async = Application.LoadLevelAsync(Global.CUR_LEVEL + "lvl");
        if (async.isDone)
            yield return async;

        yield return null;
    }


    /// <summary>
    /// Maps a weapon number 0..18 to its picture object by scene name, in the same order as the
    /// picker and shop tables; any other number returns null.
    /// </summary>
    GameObject GetWeaponPicture(int NUMBER)
    {
        if (NUMBER == 0) return GameObject.Find("2Beretta");
        if (NUMBER == 1) return GameObject.Find("1Glock");
        if (NUMBER == 2) return GameObject.Find("3Colt");
        if (NUMBER == 3) return GameObject.Find("5HKUmp");
        if (NUMBER == 4) return GameObject.Find("7UZI");
        if (NUMBER == 5) return GameObject.Find("4mp5");
        if (NUMBER == 6) return GameObject.Find("14Vintorez");
        if (NUMBER == 7) return GameObject.Find("6FNP90");
        if (NUMBER == 8) return GameObject.Find("10AK74");
        if (NUMBER == 9) return GameObject.Find("12AK47");
        if (NUMBER == 10) return GameObject.Find("8Sawed-OffShotgun");
        if (NUMBER == 11) return GameObject.Find("9ACMShotgun");
        if (NUMBER == 12) return GameObject.Find("11M16");
        if (NUMBER == 13) return GameObject.Find("18Rocket");
        if (NUMBER == 14) return GameObject.Find("16QBZ95");
        if (NUMBER == 15) return GameObject.Find("17RealRifle");
        if (NUMBER == 16) return GameObject.Find("13IonRifle");
        if (NUMBER == 17) return GameObject.Find("15Plasma");
        if (NUMBER == 18) return GameObject.Find("19Gauss");
        return null;
    }
}
