/*
 * Resets the per-game static state of the partial Deeper class and randomises which look each
 * potion and scroll has, then draws the options menu. InitGame clears the counters, status flags,
 * tutorial flags, message slots and the five-slot inventory arrays. It sets the hero's stats from
 * the option values and gives the hero a fist and no armour as equipment plus a crossbow in weapon
 * slot 4. It then switches gameState to Descending and calls the potion, scroll, ring and wand
 * set-up routines last. DrawOptions is separate: it renders the options screen each frame, scaling
 * every position and size to gameWidth and gameHeight.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TaldaBex.HUD;
using TaldaBex.InGameBG;

namespace TaldaBex
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Starts a fresh run by overwriting shared static fields, so nothing from an earlier game
        /// leaks into this one. The gameState value it finds on entry only decides whether the
        /// opening story scroll is shown, and it leaves gameState set to Descending. The appearance
        /// shuffles run at the end and consume the shared random generator, so repeated calls give
        /// different potion and scroll looks.
        /// </summary>
        public static void InitGame(GameTime gameTime)
        {
            //Init all the HUD content
            HUD_Inventory.Initialize();
            HUD_Stats.Initialize();
            HUD_ReadyItem.Initialize();
            HUD_LevelInfo.Initialize();
            OnScreenMessage.Initialize();
            OnScreenHelp.Initialize();

            Mist.Initialize();

            highScoreRank = 999;
            activeSave = 99;

            themeStyle = "stone";
            currentTheme = natareTheme;

            //ready to start the game
            lastScore = new HighScore();

            // Every map tile is a fixed 80 by 80 square; both sizes are reset together here.
            blockHeight = 80;
            blockWidth = 80;

            level = 1;
            exitGrid = new Vector2(0, 0);

            lastLevelUp = 10;
            nextLevelUp = 10;

            heroLevel = 1;

            demoColor = 0;
            demoColorValue = 0;
            demoStep = 1;
            demoTime = 0;

            heroGold = 0;
            buildMap = 0;

            monsterRevealTurns = 0;
            magicDetectTurns = 0;

            fullyDead = false;
            banishedMonster = 99;
            deathState = 0;

            // The player's move sound comes through the shared ContentManager, so content must be
            // loaded and ready before InitGame runs.
            ourHero.obj_snd_move = content.Load<SoundEffect>("Sounds/PlayerMove");
            // Strength starts at the option value, or 25 for a cheater. The cheater branch here
            // only covers current strength; maxStrength is set later from the option and has to be
            // overridden again in the second cheater block.
            ourHero.obj_strength = option.opt_Strength;
            if (cheater)
               ourHero.obj_strength = 25;
            ourHero.obj_experience = 0;
            ourHero.obj_weaponHeld = 0;
            ourHero.obj_armourWorn = 0;
            ourHero.obj_effected = "";
            ourHero.obj_poisoned = false;
            ourHero.obj_entangled = false;
            ourHero.obj_stoned = false;
            ourHero.obj_frozen = false;
            ourHero.obj_awake = true;
            ourHero.obj_blind = false;
            ourHero.obj_confused = false;
            confusionFrame = 0;
            confusionTimer = 0;
            ourHero.obj_onfire = false;
            // Maximum strength and maximum hit points come from the same option values as the
            // current ones, so the hero starts at full strength and full health.
            maxStrength = option.opt_Strength;
            ourHero.obj_health = option.opt_Hits;
            maxHitPoints = option.opt_Hits;
            // The hero takes the gamertag of the controlling player when that player is signed in
            // and has a gamertag. Otherwise, or when no one is signed in at that index, the name
            // falls back to "Our Hero".
            if (Gamer.SignedInGamers[controllingPlayer] != null)
            {
                if (Gamer.SignedInGamers[controllingPlayer].Gamertag != null)
                    ourHero.obj_name = Gamer.SignedInGamers[controllingPlayer].Gamertag;
                else
                    ourHero.obj_name = "Our Hero";
            }
            else
                ourHero.obj_name = "Our Hero";

            // This block must stay after the name lookup and after the maxStrength assignment,
            // because it overwrites both. A cheater ends with 25 current and maximum strength, 999
            // current and maximum hit points, and a marker name, whatever the options say.
            if (cheater)
            {
                maxStrength = 25;
                ourHero.obj_health = 999;
                maxHitPoints = 999;
                ourHero.obj_name = "-> CHEATER <-";
            }
            ourHero.obj_special = "";

            curPanel = 1;
            scrollPanel = 0;

            // All ten slider entries get new SliderText instances, which drops any text still
            // sliding from a previous game.
            for (int slideCount = 0; slideCount < 10; slideCount++)
            {
                slideMessage[slideCount] = new SliderText();
            }

            // A new Tutorial object is created with every hint flag off and its falling animation
            // frame and interval at zero, so tutorial progress always restarts with each game.
            tutorial = new Tutorial();
            tutorial.showWeapon = false;
            tutorial.showArmour = false;
            tutorial.showAttack = false;
            tutorial.showMovement = false;
            tutorial.showPotionorScroll = false;
            tutorial.showSearch = false;
            tutorial.showMap = false;
            tutorial.hasSearched = false;

            tutorial.fallingFrame = 0;
            tutorial.fallingInterval = 0f;

            // The twenty gameMessage entries are changed in place rather than replaced. Each one
            // is marked not alive and its source position is reset to the origin, so nothing stale
            // is drawn on the first frame.
            for (int messageCount = 0; messageCount < 20; messageCount++)
            {
                gameMessage[messageCount].txt_alive = false;
                gameMessage[messageCount].txt_sourceVector = new Vector2(0, 0);
            }

            // Every potion slot becomes empty and unidentified with quantity zero. The same
            // pattern clears scrolls, weapons, armour, rings and wands below, and each array is
            // assumed to have at least five entries.
            for (int iW = 0; iW < 5; iW++)
            {
                invPotion[iW].ptn_alive = false;
                invPotion[iW].ptn_quantity = 0;
                invPotion[iW].ptn_known = false;
            }

            for (int iS = 0; iS < 5; iS++)
            {
                invScroll[iS].scr_alive = false;
                invScroll[iS].scr_quantity = 0;
                invScroll[iS].scr_known = false;
            }

            // Empty weapon slots still carry the name "dagger" and type 0 as placeholders. The
            // alive flag, not the name, marks whether a slot holds anything.
            for (int iW = 0; iW < 5; iW++)
            {
                invWeapon[iW].wpn_alive = false;
                invWeapon[iW].wpn_known = false;
                invWeapon[iW].wpn_name = "dagger";
                invWeapon[iW].wpn_type = 0;
                invWeapon[iW].wpn_equiped = false;
            }

            for (int iA = 0; iA < 5; iA++)
            {
                invArmour[iA].arm_alive = false;
                invArmour[iA].arm_known = false;
                invArmour[iA].arm_name = "none";
                invArmour[iA].arm_type = 0;
                invArmour[iA].arm_equiped = false;
            }

            // Ring slots are also cleared of the cursed and worn flags, so no ring effect carries
            // over into the new game.
            for (int iR = 0; iR < 5; iR++)
            {
                invRing[iR].rng_cursed = false;
                invRing[iR].rng_alive = false;
                invRing[iR].rng_worn = false;
                invRing[iR].rng_type = 0;
                invRing[iR].rng_name = "";
            }

            // Wand slots lose their charges along with their type.
            for (int iWa = 0; iWa < 5; iWa++)
            {
                invWand[iWa].wnd_charges = 0;
                invWand[iWa].wnd_alive = false;
                invWand[iWa].wnd_type = 0;
            }

            // The equipped weapon starts as a bare fist that borrows the dagger texture and uses
            // the punch sound. Its damage fields (damageDie 2, numberDie 1) are lower than the
            // crossbow's 4 and 2 below. It is marked known and uncursed, with no hit or damage
            // modifiers.
            ourHero.obj_Weapon = new WeaponInit(content.Load<Texture2D>("weapons\\dagger"));
            ourHero.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\weapons\\punch");
            ourHero.obj_Weapon.wpn_damageDie = 2;
            ourHero.obj_Weapon.wpn_numberDie = 1;
            ourHero.obj_Weapon.wpn_cursed = false;
            ourHero.obj_Weapon.wpn_damModifier = 0;
            ourHero.obj_Weapon.wpn_hitModifier = 0;
            ourHero.obj_Weapon.wpn_known = true;
            ourHero.obj_Weapon.wpn_name = "fist";
            ourHero.obj_Weapon.wpn_type = 0;

            // The worn armour starts as "None", with zero base and bonus modifiers, known and
            // uncursed, so the hero begins with no armour protection.
            ourHero.obj_Armour = new ArmourInit(content.Load<Texture2D>("armour\\none"));
            ourHero.obj_Armour.arm_basemod = 0;
            ourHero.obj_Armour.arm_cursed = false;
            ourHero.obj_Armour.arm_modifier = 0;
            ourHero.obj_Armour.arm_known = true;
            ourHero.obj_Armour.arm_name = "None";
            ourHero.obj_Armour.arm_type = 0;

            // Weapon slot 4, the last of the five, is filled with a known, uncursed, unequipped
            // crossbow holding 10 bolts, range 10 and a three-frame sprite. Slots 0 to 3 stay
            // empty for pickups.
            invWeapon[4].wpn_type = (int)WeaponList.Crossbow;
            invWeapon[4].wpn_equiped = false;
            invWeapon[4].wpn_alive = true;
            invWeapon[4].wpn_known = true;
            invWeapon[4].wpn_cursed = false;
            invWeapon[4].wpn_hitModifier = 0;
            invWeapon[4].wpn_damModifier = 0;
            invWeapon[4].wpn_sprite = content.Load<Texture2D>(@"weapons\crossbow_s");
            invWeapon[4].wpn_damageDie = 4;
            invWeapon[4].wpn_numberDie = 2;
            invWeapon[4].wpn_range = 10;
            invWeapon[4].wpn_frameCount = 3;
            invWeapon[4].wpn_ammoName = "bolt";
            invWeapon[4].wpn_name = "Crossbow";
            invWeapon[4].wpn_ammo = 10;
            // The hit sound path is built from the weapon's name, giving Sounds\weapons\Crossbow.
            // Renaming wpn_name therefore also changes which sound asset is loaded.
            invWeapon[4].wpn_snd_hit = content.Load<SoundEffect>(@"Sounds\weapons\" + invWeapon[4].wpn_name);


            showStoryScroll = false;
            // This check has to run before gameState is overwritten two lines below. Only when the
            // caller left gameState at 3 or 4 does the new game open with the castle story scroll.
            if ((gameState == 3) || (gameState == 4))
            {
                showStoryScroll = true;
                showStoryString = "You awaken on the floor with a throbbing head "
                                + "and blood running down your cheek.  You never saw "
                                + "your assailants, and it would appear they have "
                                + "trashed your castle looking for something... "
                                + "Oh, no!  They have taken the enchanted sword and "
                                + "plate mail that has been in your family for "
                                + "generations.  They must have slipped in from the "
                                + "dungeons below.";

            }
            grabDirection = false;
            // From here the main loop treats the game as descending into the first level, with
            // level already reset to 1 above.
            gameState = (int)GameState.Descending;

            // These calls come last because the potion routine uses the shared content manager and
            // random generator. No other state set earlier in InitGame depends on them.
            InitPotionList();
            InitScrollSet();
            InitRingSet();
            InitWandSet();
        }

        /// <summary>
        /// Gives each potion slot a random colour for this game, so the effect behind a colour
        /// changes from game to game. Each slot draws a colour index from 0 to 23 with no repeats,
        /// using rejection sampling. Descriptions are then fixed by slot, not by colour, which
        /// keeps effects tied to slots while their looks shuffle.
        /// </summary>
        public static void InitPotionList()
        {
            bool[] potAssigned = new bool[25];
            for (int iC = 0; iC < 25; iC++)
            {
                potAssigned[iC] = false;
            }
            // Index 24 is marked as taken before drawing starts, so the random loop can only hand
            // out indices 0 to 23. The colour list therefore has 24 usable entries for the loop.
            potAssigned[24] = true;

            for (int iPot = 0; iPot < maxPotionTypesinWorld; iPot++)
            {
                // A draw that hits an index already in use is discarded and drawn again. For
                // example, if slots 0 and 1 took 5 and 12 and slot 2 draws 12, it keeps drawing
                // until it gets an unused index such as 7.
                int iP = random.Next(0, 25);
                while (potAssigned[iP] == true)
                {
                    iP = random.Next(0, 25);
                }
                potAssigned[iP] = true;
                gamePotion[iPot].ptn_type = iP;
                gamePotion[iPot].ptn_drawColor = Color.White;
                gamePotion[iPot].ptn_known = false;

                // Turns the drawn index into the colour word used both for display and for the
                // sprite name. The type keeps the raw index, and the colour string is derived from
                // it.
                switch (gamePotion[iPot].ptn_type)
                {
                    case 0: gamePotion[iPot].ptn_color = "Red"; break;
                    case 1: gamePotion[iPot].ptn_color = "Blue"; break;
                    case 2: gamePotion[iPot].ptn_color = "Yellow"; break;
                    case 3: gamePotion[iPot].ptn_color = "Green"; break;
                    case 4: gamePotion[iPot].ptn_color = "Orange"; break;
                    case 5: gamePotion[iPot].ptn_color = "Black"; break;
                    case 6: gamePotion[iPot].ptn_color = "Oily"; break;
                    case 7: gamePotion[iPot].ptn_color = "White"; break;
                    case 8: gamePotion[iPot].ptn_color = "Violet"; break;
                    case 9: gamePotion[iPot].ptn_color = "Purple"; break;
                    case 10: gamePotion[iPot].ptn_color = "Plum"; break;
                    case 11: gamePotion[iPot].ptn_color = "Pink"; break;
                    case 12: gamePotion[iPot].ptn_color = "Magenta"; break;
                    case 13: gamePotion[iPot].ptn_color = "Maroon"; break;
                    case 14: gamePotion[iPot].ptn_color = "Beige"; break;
                    case 15: gamePotion[iPot].ptn_color = "Azure"; break;
                    case 16: gamePotion[iPot].ptn_color = "Brown"; break;
                    case 17: gamePotion[iPot].ptn_color = "Dirty"; break;
                    case 18: gamePotion[iPot].ptn_color = "Cyan"; break;
                    case 19: gamePotion[iPot].ptn_color = "Crimson"; break;
                    case 20: gamePotion[iPot].ptn_color = "Drk Blue"; break;
                    case 21: gamePotion[iPot].ptn_color = "Drk Green"; break;
                    case 22: gamePotion[iPot].ptn_color = "Gold"; break;
                    case 23: gamePotion[iPot].ptn_color = "Honeydew"; break;
                    case 24: gamePotion[iPot].ptn_color = "Evil"; break;
                }
                // The sprite asset name is "items\Potion" plus the colour word, taken as is. Index
                // 20, for example, loads items\PotionDrk Blue, including the space, so asset names
                // must match these strings exactly.
                gamePotion[iPot].ptn_sprite = content.Load<Texture2D>(@"items\Potion" + gamePotion[iPot].ptn_color);
            }

            // Effects are assigned by slot after the shuffle. If slot 2 drew index 7, the Poison
            // potion appears as "White" and uses the items\PotionWhite sprite.
            gamePotion[0].ptn_description = "Lt Healing";
            gamePotion[1].ptn_description = "Hlth Restore";
            gamePotion[2].ptn_description = "Poison";
            gamePotion[3].ptn_description = "Cure Poison";
            gamePotion[4].ptn_description = "Restore STR";
            gamePotion[5].ptn_description = "Increase STR";
            gamePotion[6].ptn_description = "Weaken";
            gamePotion[7].ptn_description = "Harm";
            gamePotion[8].ptn_description = "Blinding";
            gamePotion[9].ptn_description = "Sleep";

            // Slot 10 is overwritten after the loop with a fixed, already known Grape Juice that
            // has type 24 and the "Juice" sprite. The index it drew in the loop stays marked as
            // used, so no other slot in this run shares that colour.
            gamePotion[10].ptn_description = "Grape Juice";
            gamePotion[10].ptn_type = 24;
            gamePotion[10].ptn_drawColor = Color.White;
            gamePotion[10].ptn_known = true;
            gamePotion[10].ptn_color = "Juice";
            gamePotion[10].ptn_sprite = content.Load<Texture2D>(@"items\Potion" + gamePotion[10].ptn_color);
        }

        /// <summary>
        /// Shuffles scroll appearances so each slot gets a different type from 0 to
        /// maxScrollTypesinWorld - 1. The type then picks both the nonsense label and the sprite,
        /// while the real scroll names are set afterwards by slot. Unlike potions, every index up
        /// to the maximum is available, so the result is a full permutation.
        /// </summary>
        public static void InitScrollSet()
        {
            bool[] scrollAssigned = new bool[maxScrollTypesinWorld];
            for (int iC = 0; iC < maxScrollTypesinWorld; iC++)
            {
                scrollAssigned[iC] = false;
            }

            // This uses the same rejection sampling as the potions, applied here to every scroll
            // slot. Once all types are taken, the final slot gets the one index left.
            for (int iPot = 0; iPot < maxScrollTypesinWorld; iPot++)
            {
                int iP = random.Next(0, maxScrollTypesinWorld);
                while (scrollAssigned[iP] == true)
                {
                    iP = random.Next(0, maxScrollTypesinWorld);
                }
                scrollAssigned[iP] = true;
                gameScroll[iPot].scr_type = iP;
                gameScroll[iPot].scr_known = false;

                // Types 0 to 14 have labels. The switch has no default, so a type above 14 leaves
                // scr_description as it was before this call.
                switch (gameScroll[iPot].scr_type)
                {
                    case 0: gameScroll[iPot].scr_description = "Har Fin De Habbin"; break;
                    case 1: gameScroll[iPot].scr_description = "Lo Bidel sin Cha"; break;
                    case 2: gameScroll[iPot].scr_description = "Jing Xaber Re Zevr"; break;
                    case 3: gameScroll[iPot].scr_description = "Thon po frig slav"; break;
                    case 4: gameScroll[iPot].scr_description = "Fing yeo Dadle nik"; break;
                    case 5: gameScroll[iPot].scr_description = "Asl Effel opl kiq"; break;
                    case 6: gameScroll[iPot].scr_description = "Ub Phak Dubb Liquo"; break;
                    case 7: gameScroll[iPot].scr_description = "Saba Grench fa blan"; break;
                    case 8: gameScroll[iPot].scr_description = "Yuu Vecink da Ling"; break;
                    case 9: gameScroll[iPot].scr_description = "Kil ree Sinc Nacin"; break;
                    case 10: gameScroll[iPot].scr_description = "Zindle haba Sel Op"; break;
                    case 11: gameScroll[iPot].scr_description = "Grabe Frombin Sult"; break;
                    case 12: gameScroll[iPot].scr_description = "Prodma Sel Dde ti"; break;
                    case 13: gameScroll[iPot].scr_description = "Carbi De Flavin"; break;
                    case 14: gameScroll[iPot].scr_description = "Jquila Flabor nit"; break;
                }
                // Sprites are chosen by the drawn type number, not the slot, so a scroll of type 3
                // loads items\scroll3 whichever effect it carries.
                gameScroll[iPot].scr_sprite = content.Load<Texture2D>(@"items\scroll" + gameScroll[iPot].scr_type);
            }

            // Real names are fixed per slot. If slot 9 (Teleport) drew type 4, it shows the label
            // "Fing yeo Dadle nik" and the scroll4 sprite until it is identified. Only slots 0 to
            // 11 are named here.
            gameScroll[0].scr_name = "The Tale of Natare";
            gameScroll[1].scr_name = "Reveal Map";
            gameScroll[2].scr_name = "Identify";
            gameScroll[3].scr_name = "Enchant Weapon";
            gameScroll[4].scr_name = "Enchant Armour";
            gameScroll[5].scr_name = "Summon Monster";
            gameScroll[6].scr_name = "Banish Monster";
            gameScroll[7].scr_name = "Remove Curse";
            gameScroll[8].scr_name = "Reveal Monsters";
            gameScroll[9].scr_name = "Teleport";
            gameScroll[10].scr_name = "Fireball";
            gameScroll[11].scr_name = "Ice Ball";
        }

        /// <summary>
        /// Renders the options screen in one pass, using shared spriteBatch state. Every coordinate
        /// is a fraction of gameWidth or gameHeight, so the layout scales with the resolution. Text
        /// is also scaled by gameHeight / 720, which makes 720 the reference height: at 1080 the
        /// text is drawn at 1.5 times its size.
        /// </summary>
        private void DrawOptions(GameTime gameTime)
        {
            Vector2 navPos = new Vector2(gameWidth * 0.25f, gameHeight * 0.2f);

            // The font is fetched through the content manager on each draw call instead of being
            // held in a field.
            SpriteFont scrollFont = content.Load<SpriteFont>(@"Font\scrollFont");

            // draw the selected menu
            spriteBatch.Draw(Texture.CastleBG, totalScreen, Color.White);
            // The castle background is drawn first and the skin background over it, both stretched
            // over totalScreen. Every option element is drawn after them so it stays on top.
            spriteBatch.Draw(HUD_Skin.GameBG, totalScreen, Color.White);

            // Highlights the selected row. Rows start at 0.1 of the height and step down by 0.065,
            // so menuLine 4 sits at 0.295, or about 212 px at 720. Each highlight is 0.15625 of
            // the width wide (200 px at 1280) and about 52 px tall at 720. A menuLine outside 1 to
            // 10 draws no highlight.
            switch (menuLine)
            {
                case 1:
                    spriteBatch.Draw(Texture.highLight, 
                            new Rectangle((int)(gameWidth * 0.105f) - 1,
                                           (int)(gameHeight * 0.1f),
                                           (int)(gameWidth * 0.15625f),
                                           (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 2:
                    spriteBatch.Draw(Texture.highLight,
                            new Rectangle((int)(gameWidth * 0.105f) - 1,
                                           (int)(gameHeight * 0.165f),
                                           (int)(gameWidth * 0.15625f),
                                           (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 3:
                    spriteBatch.Draw(Texture.highLight,
                            new Rectangle((int)(gameWidth * 0.105f) - 1,
                                           (int)(gameHeight * 0.23f),
                                           (int)(gameWidth * 0.15625f),
                                           (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 4:
                    spriteBatch.Draw(Texture.highLight,
                            new Rectangle((int)(gameWidth * 0.105f) - 1,
                                           (int)(gameHeight * 0.295f),
                                           (int)(gameWidth * 0.15625f),
                                           (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 5:
                    spriteBatch.Draw(Texture.highLight,
                            new Rectangle((int)(gameWidth * 0.105f) - 1,
                                           (int)(gameHeight * 0.36f),
                                           (int)(gameWidth * 0.15625f),
                                           (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 6:
                    spriteBatch.Draw(Texture.highLight,
                            new Rectangle((int)(gameWidth * 0.105f) - 1,
                                           (int)(gameHeight * 0.425f),
                                           (int)(gameWidth * 0.15625f),
                                           (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 7:
                    spriteBatch.Draw(Texture.highLight,
                            new Rectangle((int)(gameWidth * 0.105f) - 1,
                                           (int)(gameHeight * 0.49f),
                                           (int)(gameWidth * 0.15625f),
                                           (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 8:
                    spriteBatch.Draw(Texture.highLight,
                            new Rectangle((int)(gameWidth * 0.105f) - 1,
                                           (int)(gameHeight * 0.555f),
                                           (int)(gameWidth * 0.15625f),
                                           (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 9:
                    spriteBatch.Draw(Texture.highLight,
                            new Rectangle((int)(gameWidth * 0.105f) - 1,
                                           (int)(gameHeight * 0.62f),
                                           (int)(gameWidth * 0.15625f),
                                           (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 10:
                    spriteBatch.Draw(Texture.highLight,
                            new Rectangle((int)(gameWidth * 0.105f) - 1,
                                           (int)(gameHeight * 0.685f),
                                           (int)(gameWidth * 0.15625f),
                                           (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                
            }
            // draw the name of our menu items and their options
            spriteBatch.DrawString(scrollFont, @"Name", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.11f + 1), Color.LightGray, 0,
                                       new Vector2(0, 0), (gameHeight / 720.00f), SpriteEffects.None, 0);
            
            // Each label is drawn twice: first in LightGray one pixel left and one down, then in
            // black at the real position. The result is a drop shadow. Every menu label below uses
            // the same pair.
            spriteBatch.DrawString(scrollFont, @"Name", new Vector2(gameWidth * 0.11f, gameHeight * 0.11f), Color.Black, 0,
                                       new Vector2(0, 0), (gameHeight / 720.00f), SpriteEffects.None, 0);
            
            // The hero name from the options is drawn at 0.8 of the label scale, starting at 0.35
            // of the width, in red over a grey shadow.
            spriteBatch.DrawString(scrollFont, option.opt_heroName, new Vector2(gameWidth * 0.35f - 1, gameHeight * 0.11f + 1), Color.LightGray, 0,
                                       new Vector2(0, 0), 0.80f * (gameHeight / 720.00f), SpriteEffects.None, 0);
            
            spriteBatch.DrawString(scrollFont, option.opt_heroName, new Vector2(gameWidth * 0.35f, gameHeight * 0.11f), Color.Red, 0,
                                       new Vector2(0, 0), 0.80f * (gameHeight / 720.00f), SpriteEffects.None, 0);
            
            spriteBatch.DrawString(scrollFont, @"Show Help", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.175f + 1), Color.LightGray, 0,
                                       new Vector2(0, 0), gameHeight / 720.00f, SpriteEffects.None, 0);
            
            spriteBatch.DrawString(scrollFont, @"Show Help", new Vector2(gameWidth * 0.11f, gameHeight * 0.175f), Color.Black, 0,
                                       new Vector2(0, 0), gameHeight / 720.00f, SpriteEffects.None, 0);
            // Yes and No are drawn as fixed-size image buttons, 0.0546875 of the width (70 px at
            // 1280) by 40 px at 720. Whichever matches the training-mode flag uses its highlighted
            // texture, so exactly one of the two appears selected.
            if (option.opt_trainingMode == true)
                spriteBatch.Draw(Texture.yesHL, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.175f),
                                                             (int)(gameWidth * 0.0546875f), (int)(gameHeight * (40.0f / 720.0f))), Color.White);
            else
                spriteBatch.Draw(Texture.yes, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.175f),
                                                            (int)(gameWidth * 0.0546875f), (int)(gameHeight * (40.0f / 720.0f))), Color.White);

            if (option.opt_trainingMode == false)
                spriteBatch.Draw(Texture.noHL, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.175f),
                                                            (int)(gameWidth * 0.0546875f), (int)(gameHeight * (40.0f / 720.0f))), Color.White);
            else
                spriteBatch.Draw(Texture.no, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.175f),
                                                           (int)(gameWidth * 0.0546875f), (int)(gameHeight * (40.0f / 720.0f))), Color.White);

            spriteBatch.DrawString(scrollFont, @"Difficulty", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.24f + 1), Color.LightGray, 0,
                                       new Vector2(0, 0), gameHeight / 720.00f, SpriteEffects.None, 0);
            
            spriteBatch.DrawString(scrollFont, @"Difficulty", new Vector2(gameWidth * 0.11f, gameHeight * 0.24f), Color.Black, 0,
                                       new Vector2(0, 0), gameHeight / 720.00f, SpriteEffects.None, 0);
            // Difficulty is matched by exact string. Only "Easy", "Normal" or "Hard" lights a
            // button, and any other value, including a different capitalisation, leaves all three
            // unhighlighted.
            if (option.opt_dificulty == @"Easy")
                spriteBatch.Draw(Texture.easyHL, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.24f), 
                                                             (int)(gameWidth * 0.0546875f), (int)(gameHeight * (40.0f / 720.0f))), Color.White);
            else
                spriteBatch.Draw(Texture.easy, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.24f), 
                                                            (int)(gameWidth * 0.0546875f), (int)(gameHeight * (40.0f / 720.0f))), Color.White);

            if (option.opt_dificulty == @"Normal")
                spriteBatch.Draw(Texture.normalHL, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.24f),
                                                             (int)(gameWidth * 0.0546875f), (int)(gameHeight * (40.0f / 720.0f))), Color.White);
            else
                spriteBatch.Draw(Texture.normal, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.24f),
                                                            (int)(gameWidth * 0.0546875f), (int)(gameHeight * (40.0f / 720.0f))), Color.White);

            if (option.opt_dificulty == @"Hard")
                spriteBatch.Draw(Texture.hardHL, new Rectangle((int)(gameWidth * 0.47f), (int)(gameHeight * 0.24f), 
                                                             (int)(gameWidth * 0.0546875f), (int)(gameHeight * (40.0f / 720.0f))), Color.White);
            else
                spriteBatch.Draw(Texture.hard, new Rectangle((int)(gameWidth * 0.47f), (int)(gameHeight * 0.24f), 
                                                            (int)(gameWidth * 0.0546875f), (int)(gameHeight * (40.0f / 720.0f))), Color.White);

            spriteBatch.DrawString(scrollFont, @"Sound Volume", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.305f + 1), Color.LightGray, 0,
                                       new Vector2(0, 0), gameHeight / 720.00f, SpriteEffects.None, 0);
            
            spriteBatch.DrawString(scrollFont, @"Sound Volume", new Vector2(gameWidth * 0.11f, gameHeight * 0.305f), Color.Black, 0,
                                       new Vector2(0, 0), gameHeight / 720.00f, SpriteEffects.None, 0);

            // Each volume meter has three layers: a frame slightly wider than the bar, a
            // full-length grey bar, and a yellow bar whose width is the full length times the
            // volume. At 1280 wide the full bar is 250 px, so a sound volume of 0.5 gives a 125 px
            // yellow fill.
            spriteBatch.Draw(Texture.volumeBox, new Rectangle((int)(gameWidth * 0.3482f), (int)(gameHeight * 0.305f),
                                                              (int)(gameWidth * 0.1984375f), adjustedHeight), Color.White);

            spriteBatch.Draw(Texture.volumeBar, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.305f),
                                                              (int)(gameWidth * 0.1953125f), adjustedHeight), Color.LightGray);

            spriteBatch.Draw(Texture.volumeBar, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.305f),
                                                              (int)(gameWidth * 0.1953125f * option.opt_soundVolume), adjustedHeight), Color.Yellow);

            spriteBatch.DrawString(scrollFont, @"Music Volume", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.37f + 1), Color.LightGray, 0,
                                       new Vector2(0, 0), gameHeight / 720.00f, SpriteEffects.None, 0);
            
            spriteBatch.DrawString(scrollFont, @"Music Volume", new Vector2(gameWidth * 0.11f, gameHeight * 0.37f), Color.Black, 0,
                                       new Vector2(0, 0), gameHeight / 720.00f, SpriteEffects.None, 0);

            spriteBatch.Draw(Texture.volumeBox, new Rectangle((int)(gameWidth * 0.3482f), (int)(gameHeight * 0.37f),
                                                              (int)(gameWidth * 0.1984375f), adjustedHeight), Color.White);

            spriteBatch.Draw(Texture.volumeBar, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.37f),
                                                              (int)(gameWidth * 0.1953125f), adjustedHeight), Color.LightGray);

            // The music fill truncates the full bar width to an integer before multiplying, unlike
            // the sound fill above. The two bars can therefore differ by a fraction of a pixel at
            // the same volume.
            spriteBatch.Draw(Texture.volumeBar, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.37f),
                                                              (int)((int)(gameWidth * 0.1953125f) * option.opt_musicVolume), adjustedHeight), Color.Yellow);

            // This longer label is drawn at 0.7 of the normal scale so it ends before the Yes and
            // No buttons at 0.35 of the width.
            spriteBatch.DrawString(scrollFont, @"Show Enemy Health", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.44f + 1), Color.LightGray, 0,
                                       new Vector2(0, 0), (gameHeight / 720.00f)*0.70f, SpriteEffects.None, 0);
            
            spriteBatch.DrawString(scrollFont, @"Show Enemy Health", new Vector2(gameWidth * 0.11f, gameHeight * 0.44f), Color.Black, 0,
                                       new Vector2(0, 0), (gameHeight / 720.00f) * 0.70f, SpriteEffects.None, 0);
            // The enemy-health toggle buttons sit at 0.435 of the height, slightly above their
            // label at 0.44. The highlight rule is the same as for Show Help.
            if (option.opt_showEnemyHealth == true)
                spriteBatch.Draw(Texture.yesHL, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.435f),
                                                             (int)(gameWidth * 0.0546875f), (int)(gameHeight * 40.0f / 720.0f)), Color.White);
            else
                spriteBatch.Draw(Texture.yes, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.435f),
                                                            (int)(gameWidth * 0.0546875f), (int)(gameHeight * 40.0f / 720.0f)), Color.White);

            if (option.opt_showEnemyHealth == false)
                spriteBatch.Draw(Texture.noHL, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.435f),
                                                            (int)(gameWidth * 0.0546875f), (int)(gameHeight * 40.0f / 720.0f)), Color.White);
            else
                spriteBatch.Draw(Texture.no, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.435f),
                                                           (int)(gameWidth * 0.0546875f), (int)(gameHeight * 40.0f / 720.0f)), Color.White);

            // The exit prompt image is placed near the bottom, at 0.355 of the width and about 0.8
            // of the height. It is 375 px wide at 1280 and 75 px tall at 720.
            spriteBatch.Draw(Texture.toExit, new Rectangle((int)(gameWidth * 0.355),
                                                            (int)(gameHeight * 0.7985),
                                                            (int)(gameWidth * 0.29296875),
                                                            (int)(gameHeight * (75.0f / 720.0f))), Color.White);
        }
    }
}
