/*
 * Runs the opening tutorial scene and sets up a new game for the Deeper game class.
 * InitializeTutorial builds a small lit floor area, hides a scripted monster and positions the
 * hero. InputTutorial then steps a state machine each frame: start music, fade the background
 * overlay, pause, walk the monster along a fixed path, fade out, then switch gameState to 3.
 * DrawTutorial renders that scene using the shared introStep value as the overlay alpha. InitGame
 * resets the HUD, hero, inventory and tutorial flags, and calls the four Init*Set methods to
 * shuffle which look each potion, scroll and ring slot gets.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace DungeonDeeper
{
    /// <summary>
    /// Deeper is the main type for your game
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        #region Introduction for Natare

        /// <summary>
        /// Prepares the tutorial scene; it must run before InputTutorial and DrawTutorial, which
        /// read introState, introStep and tutorMonster from here.
        /// </summary>
        void InitializeTutorial()
        {
            // introState 1 makes the first InputTutorial call start the music before any fading
            // begins.
            introState = 1;         //step 1
            introTimer = 0;
            // introStep begins at 255 and later serves as the alpha of the GameFOW overlay, so the
            // scene starts fully covered and is revealed as the value drops.
            introStep = 255;
            introMove = new Vector2(0, 0);

            //setup test monster
            tutorMonster = new GameObjectInit(Texture.AirMonster);
            // The monster is created, then hidden at once by clearing obj_alive; DrawTutorial
            // skips it until state 11 sets obj_alive again.
            CreateMonster(gameTime, tutorMonster, 0, 8);
            tutorMonster.obj_alive = false;
            // The monster starts one cell to the right of the hero, who is placed at (4,7) below.
            tutorMonster.obj_position = new Vector2(5, 7);
            tutorMonster.obj_awake = true;

            // Level 0 is used only for this scene; InitGame sets the real starting level
            // afterwards.
            level = 0;
            ourHero.obj_position = new Vector2(4, 7);

            // Marks the 11 by 11 block of cells from 4 to 14 on both axes as 'F' and sets FOWGrid
            // to 1, giving the monster's path from (5,7) to (11,4) cells to stand on.
            for (int c = 4; c < 15; c++)
            {
                for (int r = 4; r < 15; r++)
                {
                    gameGrid[c, r] = 'F';
                    FOWGrid[c, r] = 1;
                }
            }
            // Sets entries 0 to 8 of mapRoomVisible so all nine rooms count as visible during the
            // scene.
            for (int r = 0; r < 9; r++)
            {
                mapRoomVisible[r] = true;
            }
        }

        //Explanation - process actions through a test monser steps using a state machine
        void InputTutorial(GameTime gameTime)
        {
            //start music
            if (introState == 1)
            {
                // Music starts only on the frame where introState is 1; incrementing right after
                // keeps it from restarting on later frames.
                MusicPlayer.StartTheMusic(10, option.opt_soundVolume);
                // Repeat is off, so the track plays once over the scene and does not loop.
                MediaPlayer.IsRepeating = false;
                introState += 1;
            }

            //Wait, then wake the monster
            if (introState == 11)
            {
                // This wait is counted in seconds, while every other state here counts
                // milliseconds. A threshold of 16 is therefore a 16 second pause.
                introTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                // The state 11 block sits above the state 2 block, so the frame on which state 2
                // switches to 11 does not add time to this wait.
                if (introTimer >= 16)
                {
                    introTimer = 0;
                    tutorMonster.obj_alive = true;
                    // Going to state 3 starts the scripted walk. introTimer is reset so the first
                    // step waits a full 250 ms.
                    introState = 3;
                }
            }

            //Fade Up Game background
            if (introState == 2)
            {
                // Fade-in: introStep drops by 1 about every 50 ms, from 255 to 160 in 95 steps,
                // which takes roughly 4.75 seconds. The overlay is only partly lifted at that
                // point.
                introTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (introTimer >= 50)
                {   //based on the opaque factor
                    introStep -= 1;
                    introTimer = 0;
                }
                // Once the overlay alpha reaches 160, control moves to the pause in state 11, not
                // to state 3.
                if (introStep <= 160)
                {   //pause before the monster appears
                    introState = 11;
                }
            }

            //Move monster to new location over time
            if (introState == 3)
            {
                // Moves the monster one cell every 250 ms. It goes right first, then up, then
                // disappears.
                introTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (introTimer >= 250)
                {   //Move no further than triggered entrance
                    // X goes from 5 to 11 in six steps, each with a move sound.
                    if (tutorMonster.obj_position.X < 11)
                    {
                        tutorMonster.obj_position.X++;
                        Sound.goblinMove.Play(option.opt_soundVolume, 0f, 0f);
                        introTimer = 0;
                    }
                    //Move and then trip for view
                    else if (tutorMonster.obj_position.Y > 4)
                    {
                        // After X reaches 11, Y goes from 7 down to 4 in three steps. The step
                        // that lands on Y 6 plays the laugh sound instead of the move sound.
                        tutorMonster.obj_position.Y--;
                        if (tutorMonster.obj_position.Y == 6) { Sound.goblinLaugh.Play(option.opt_soundVolume, 0f, 0f); }
                        else { Sound.goblinMove.Play(option.opt_soundVolume, 0f, 0f); }

                        introTimer = 0;
                    }
                    else
                    {
                        // At (11,4) the monster is hidden and moved to (30,20), away from the
                        // tutorial floor. The increment moves the scene to state 4.
                        tutorMonster.obj_alive = false;
                        tutorMonster.obj_position = new Vector2(30, 20);
                        // The state 4 block comes after this one, so the fade-out starts in this
                        // same frame. introTimer is not reset here, so it already exceeds 50 and
                        // introStep drops on that first frame.
                        introState += 1;
                    }
                }
            }

            //Fade Down Game Background and title/end demo
            if (introState == 4)
            {
                // Fade-out: introStep keeps dropping by 1 per 50 ms from 160 to 0, about 8
                // seconds. Because introStep is also the alpha of the GameFOW overlay, the overlay
                // becomes less opaque as the value falls.
                introTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (introTimer >= 50)
                {
                    introStep -= 1;
                    introTimer = 0;
                }
                if (introStep <= 0)
                {   //goto introhandler and initgame
                    // gameState 3 ends the tutorial; InitGame shows the story text when it sees
                    // state 3 or 4.
                    gameState = 3;
                }
            }

            //animate smoke through castlegate
            genericTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // The smoke animation runs in every state, advancing one frame each 300 ms. It cycles
            // smokeFrame through 0 to 3, which matches the four TutorialAnimated assets
            // DrawTutorial loads.
            if (genericTimer >= 300)
            {
                genericTimer = 0;
                smokeFrame += 1;
                if (smokeFrame == 4)
                {
                    smokeFrame = 0;
                }
            }

            //animate rainy mist background
            InGameBG.Mist.Update(gameTime, 50f);

            //Allow player to exit at any time
            if ((keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space)) ||
                (keyboardState.IsKeyDown(Keys.Escape) && previousKeyboardState.IsKeyUp(Keys.Escape)) ||
                (GamePad.GetState(DungeonDeeper.Deeper.controllingPlayer).Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released) ||
                (GamePad.GetState(DungeonDeeper.Deeper.controllingPlayer).Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released))
            {
                // Each check compares the current input with the previous frame's, so only a fresh
                // press counts and a key held from an earlier screen does not skip the scene. Any
                // of Space, Escape, A or Start ends the tutorial at once, from any state.
                gameState = 3;
            }
        }

        /// <summary>
        /// Draws back to front: the tutorial picture, the monster if awake, the smoke frame, the
        /// mist, the fading GameFOW overlay, and finally the HUD skin over the whole screen.
        /// </summary>
        void DrawTutorial(GameTime gameTime)
        {
            // Camera offset is the hero position minus (12,7), clamped to X 0..27 and Y 0..15 and
            // truncated to whole cells. With the hero at (4,7), X gives -8, which clamps to 0, and
            // Y gives 0, so the camera is (0,0).
            Vector2 cameraVector = new Vector2((float)(int)Math.Max(Math.Min(ourHero.obj_position.X - 12, 27), 0), (float)(int)Math.Max(Math.Min(ourHero.obj_position.Y - 7, 15), 0));

            // The picture fills the middle 80% of the screen, with a 10% margin on every side; the
            // smoke overlay below uses the same rectangle so the two line up.
            spriteBatch.Draw(Texture.preTutorial, new Rectangle((int)(0.1f * Deeper.gameWidth), (int)(0.1f * Deeper.gameHeight), (int)(.8f * Deeper.gameWidth), (int)(.8f * Deeper.gameHeight)), Color.White);

            if (tutorMonster.obj_alive)
            {
                DrawMonster(gameTime,
                    cameraVector,
                    tutorMonster);
            }

            //animated smoke overlay
            Texture2D tutorialImg = Content.Load<Texture2D>("levels//TutorialAnimated" + smokeFrame);
            // The XNA ContentManager caches loaded assets by name, so calling Load every frame
            // loads each of the four smoke textures only once.
            spriteBatch.Draw(tutorialImg, new Rectangle((int)(0.1f * Deeper.gameWidth), (int)(0.1f * Deeper.gameHeight), (int)(.8f * Deeper.gameWidth), (int)(.8f * Deeper.gameHeight)), Color.White);
            InGameBG.Mist.Draw(Color.Black, Color.DarkGray);

            // introStep is the alpha of this overlay: 255 when the scene opens, 160 during the
            // monster's walk, 0 at the end of state 4.
            spriteBatch.Draw(Texture.GameFOW, totalScreen, new Color(255, 255, 255, introStep));
            spriteBatch.Draw(HUD.HUD_Skin.GameBG, totalScreen, Color.White);
        }
        #endregion

        #region Game Initialization

        /// <summary>
        /// Resets all per-game state and the hero before play starts. It reads gameState on entry,
        /// to decide whether to show the story, and leaves it at 4.
        /// </summary>
        void InitGame(GameTime gameTime)
        {
            //First time through, Initialize all the HUD components
            HUD.HUD_Inventory.Initialize();
            HUD.HUD_Stats.Initialize();
            HUD.HUD_ReadyItem.Initialize();
            HUD.HUD_LevelInfo.Initialize();
            HUD.OnScreenMessage.Initialize();
            HUD.OnScreenHelp.Initialize();
            InGameBG.Mist.Initialize();

            // highScoreRank, activeSave and banishedMonster are reset to fixed values here; other
            // code compares against them.
            highScoreRank = 999;
            activeSave = 99;

            //intialize game pieces first time through
            themeStyle = "stone";
            currentTheme = stoneTheme;
            lastScore = new HighScore();
            blockHeight = 40; blockWidth = 40;
            level = 1;
            // Level starts at 1, but drops to 0 when opt_playasNatare and autoPlay are both off.
            if (!option.opt_playasNatare && !autoPlay) { level = 0; }
            // Clears killThem for each monster type from 0 to maxMonsterTypesinWorld - 1, so no
            // type carries a flag over from an earlier game.
            for (int x = 0; x < maxMonsterTypesinWorld; x++)
            {
                killThem[x] = false;
            }
            exitGrid = new Vector2(0, 0); lastLevelUp = 10; nextLevelUp = 10; heroLevel = 1; demoColor = 0; demoColorValue = 0; demoStep = 1; demoTime = 0;
            heroGold = 0;

            buildMap = 0; monsterRevealTurns = 0; magicDetectTurns = 0; fullyDead = false; banishedMonster = 99; deathState = 0;
            ourHero.obj_snd_move = Content.Load<SoundEffect>("Sounds/PlayerMove");
            //initialize the player
            ourHero.obj_strength = option.opt_Strength;
            // The cheater flag overrides the strength option here. Max strength, health and the
            // name are overridden further down, after the normal values are set.
            if (cheater) { ourHero.obj_strength = 25; }
            ourHero.obj_experience = 0;
            ourHero.obj_weaponHeld = 0; ourHero.obj_armourWorn = 0;
            ourHero.obj_effected = "";
            ourHero.obj_poisoned = false;
            ourHero.obj_entangled = false;
            ourHero.obj_stoned = false;
            ourHero.obj_frozen = false;
            ourHero.obj_awake = true;
            ourHero.obj_blind = false;
            ourHero.obj_confused = false; confusionFrame = 0; confusionTimer = 0;
            ourHero.obj_onfire = false;
            // maxStrength and maxHitPoints start equal to the current values, so the hero begins
            // at full strength and health.
            maxStrength = option.opt_Strength;

            ourHero.obj_health = option.opt_Hits;
            maxHitPoints = option.opt_Hits;
            // Uses the signed-in player's Gamertag as the hero name when there is one. If the
            // player slot or its Gamertag is null, the name is "Our Hero".
            if (Gamer.SignedInGamers[controllingPlayer] != null)
            {
                if (Gamer.SignedInGamers[controllingPlayer].Gamertag != null)
                {
                    ourHero.obj_name = Gamer.SignedInGamers[controllingPlayer].Gamertag;
                }
                else
                {
                    ourHero.obj_name = "Our Hero";
                }
            }
            else
            {
                ourHero.obj_name = "Our Hero";
            }
            // Cheater values are applied after the Gamertag lookup so they replace whatever name
            // and stats were set above.
            if (cheater)
            {
                maxStrength = 25;
                ourHero.obj_health = 999;
                maxHitPoints = 999;
                ourHero.obj_name = "-> CHEATER <-";
            }
            ourHero.obj_special = "";
            curPanel = 1; scrollPanel = 0; showStoryScroll = false;

            //Explanation - initialize message set and state
            for (int x = 0; x < 10; x++)
            {
                // Creates new SliderText objects in slots 0 to 9, so slideMessage must hold at
                // least ten entries.
                slideMessage[x] = new SliderText();
            }

            //reset game assistance
            tutorial = new Tutorial();
            tutorial.showWeapon = false; tutorial.showArmour = false; tutorial.showAttack = false;
            tutorial.showMovement = false; tutorial.showProjectile = false; tutorial.showSearch = false;
            tutorial.showMap = false; tutorial.hasSearched = false;
            tutorial.fallingFrame = 0; tutorial.fallingInterval = 0;

            //reset in-game text
            for (int x = 0; x < 20; x++)
            {
                // Clears the 20 in-game message slots; gameMessage must have at least 20 entries.
                gameMessage[x].txt_alive = false;
                gameMessage[x].txt_sourceVector = new Vector2(0, 0);
            }
            for (int x = 0; x < 5; x++)
            {
                // Empties inventory slots 0 to 4 of each item kind. Weapon and armour slots
                // default to type 0 with the names "dagger" and "clothing" until an item fills
                // them.
                invPotion[x].ptn_alive = false;
                invPotion[x].ptn_quantity = 0;
                invPotion[x].ptn_known = false;
                invScroll[x].scr_alive = false;
                invScroll[x].scr_quantity = 0;
                invScroll[x].scr_known = false;
                invWeapon[x].wpn_alive = false;
                invWeapon[x].wpn_known = false;
                invWeapon[x].wpn_name = "dagger"; invWeapon[x].wpn_type = 0;
                invWeapon[x].wpn_equiped = false;
                invArmour[x].arm_alive = false;
                invArmour[x].arm_known = false;
                invArmour[x].arm_name = "clothing"; invArmour[x].arm_type = 0;
                invArmour[x].arm_equiped = false;
                invRing[x].rng_cursed = false;
                invRing[x].rng_alive = false;
                invRing[x].rng_worn = false;
                invRing[x].rng_type = 0;
                invRing[x].rng_name = "";
                invWand[x].wnd_charges = 0;
                invWand[x].wnd_alive = false;
                invWand[x].wnd_type = 0;
            }

            //assigned starting weapon and armour
            ourHero.obj_Weapon = new WeaponInit(
                    Content.Load<Texture2D>("weapons\\dagger"));
            // The starting weapon uses the dagger texture and the punch sound, but is named "fist"
            // with type 0. Damage is 1 die of size 2.
            ourHero.obj_Weapon.wpn_snd_hit = Content.Load<SoundEffect>("Sounds\\weapons\\punch");
            ourHero.obj_Weapon.wpn_damageDie = 2; ourHero.obj_Weapon.wpn_numberDie = 1;
            ourHero.obj_Weapon.wpn_cursed = false;
            ourHero.obj_Weapon.wpn_damModifier = 0; ourHero.obj_Weapon.wpn_hitModifier = 0;
            ourHero.obj_Weapon.wpn_known = true;
            ourHero.obj_Weapon.wpn_name = "fist";
            ourHero.obj_Weapon.wpn_type = 0;

            // The starting armour uses the leather texture but is named "None", with no base or
            // bonus modifier.
            ourHero.obj_Armour = new ArmourInit(
                    Content.Load<Texture2D>("armour\\leather"));
            ourHero.obj_Armour.arm_basemod = 0;
            ourHero.obj_Armour.arm_cursed = false;
            ourHero.obj_Armour.arm_modifier = 0;
            ourHero.obj_Armour.arm_known = true;
            ourHero.obj_Armour.arm_name = "None";
            ourHero.obj_Armour.arm_type = 0;

            //story intro when not playing as Natare
            if (!option.opt_playasNatare && gameState == 3 || !option.opt_playasNatare && gameState == 4)
            {
                string tmpString = "After several attacks on your village by orcs and goblins who";
                HUD.OnScreenMessage.StartMessage(tmpString, "High");
                tmpString = "have returned to a series of caves, you decide to investigate";
                HUD.OnScreenMessage.StartMessage(tmpString, "High");
                tmpString = "the source.  As you search deeper into the caves, the cavern";
                HUD.OnScreenMessage.StartMessage(tmpString, "High");
                tmpString = "floor colapses and you have landed in what appears to be some";
                HUD.OnScreenMessage.StartMessage(tmpString, "High");
                tmpString = "den of evil.  Its origin is unknown and to what extent does it";
                HUD.OnScreenMessage.StartMessage(tmpString, "High");
                tmpString = "span?";
                HUD.OnScreenMessage.StartMessage(tmpString, "High");
            }

            // gameState becomes 4 only after the story check above, which also accepts 4, so the
            // story text is queued before this change.
            grabDirection = false;
            // The item shuffles below run after gameState is set. The opt_playasNatare block runs
            // last so its items are not cleared by the reset loops above.
            gameState = 4;

            //randomize the potion colors
            InitPotionList();
            //randomize the scrolls
            InitScrollSet();
            //randomize the rings
            InitRingSet();
            //randomize the wands
            InitWandSet();

            //Initialize special state variables
            if (option.opt_playasNatare)
            {
                // Wand slot 0 becomes the "Sphere of Souls", type 99, with a four-frame animation
                // at 250 ms per frame. The sprite name is built from the type, giving
                // "items\wand99".
                invWand[0].wnd_alive = true;
                invWand[0].wnd_type = 99;
                invWand[0].wnd_sprite =
                        Content.Load<Texture2D>("items\\wand" + invWand[0].wnd_type);
                invWand[0].wnd_name = "Sphere of Souls"; invWand[0].wnd_known = true;
                invWand[0].wnd_description = "Soul bowl";
                invWand[0].wnd_currentframe = 0; invWand[0].wnd_frameCount = 4;
                invWand[0].wnd_interval = 250; invWand[0].wnd_timer = 0;
                invWand[0].wnd_charges = 0;
                // Wand slot 1 is type 98 with a single animation frame. Both special wands start
                // with no charges.
                invWand[1].wnd_alive = true; //bible
                invWand[1].wnd_type = 98;
                invWand[1].wnd_sprite =
                        Content.Load<Texture2D>("items\\wand" + invWand[1].wnd_type);
                invWand[1].wnd_name = "Book of Healing"; invWand[1].wnd_known = true;
                invWand[1].wnd_description = "Holy Bible";
                invWand[1].wnd_currentframe = 0; invWand[1].wnd_frameCount = 1;
                invWand[1].wnd_interval = 250; invWand[1].wnd_timer = 0;
                invWand[1].wnd_charges = 0;
                // Weapon slot 0 is the Blessed M. Star: 1 die of 6, +1 to hit and +1 damage, with
                // no range or ammo. Its hit sound path is built from the weapon name.
                invWeapon[0].wpn_sprite =
                        Content.Load<Texture2D>("weapons\\Blessed M. Star");
                invWeapon[0].wpn_type = 99;
                invWeapon[0].wpn_equiped = true; invWeapon[0].wpn_damageDie = 6; invWeapon[0].wpn_numberDie = 1;
                invWeapon[0].wpn_name = "Blessed M. Star"; invWeapon[0].wpn_alive = true; invWeapon[0].wpn_known = true;
                invWeapon[0].wpn_cursed = false; invWeapon[0].wpn_hitModifier = 1; invWeapon[0].wpn_damModifier = 1;
                invWeapon[0].wpn_range = 0; invWeapon[0].wpn_ammo = 0; invWeapon[0].wpn_ammoName = "none";
                invWeapon[0].wpn_snd_hit =
                        Content.Load<SoundEffect>("Sounds\\weapons\\"+invWeapon[0].wpn_name);
                // Armour slot 0 is the Cleric's Robe, base 4 plus a modifier of 1, equipped from
                // the start.
                invArmour[0].arm_type = 99;
                invArmour[0].arm_equiped = true; invArmour[0].arm_alive = true; invArmour[0].arm_known = true;
                invArmour[0].arm_cursed = false; invArmour[0].arm_modifier = 1;
                invArmour[0].arm_sprite = Content.Load<Texture2D>("armour\\Cleric's Robe");
                invArmour[0].arm_basemod = 4; invArmour[0].arm_name = "Cleric's Robe";
                // Copies the equipped weapon slot's stats, sprite and sound into
                // ourHero.obj_Weapon field by field. The hero's held-weapon and worn-armour
                // indexes are set to type 99 to match.
                ourHero.obj_Weapon.wpn_known = true;
                ourHero.obj_Weapon.wpn_cursed = false;
                ourHero.obj_Weapon.wpn_type = invWeapon[0].wpn_type;
                ourHero.obj_weaponHeld = invWeapon[0].wpn_type;
                ourHero.obj_Weapon.wpn_name = invWeapon[0].wpn_name;
                ourHero.obj_Weapon.wpn_damageDie = invWeapon[0].wpn_damageDie;
                ourHero.obj_Weapon.wpn_numberDie = invWeapon[0].wpn_numberDie;
                ourHero.obj_Weapon.wpn_hitModifier = invWeapon[0].wpn_hitModifier;
                ourHero.obj_Weapon.wpn_damModifier = invWeapon[0].wpn_damModifier;
                ourHero.obj_Weapon.wpn_alive = true;
                ourHero.obj_Weapon.wpn_sprite = invWeapon[0].wpn_sprite;
                ourHero.obj_Weapon.wpn_snd_hit = invWeapon[0].wpn_snd_hit;
                ourHero.obj_Weapon.wpn_ammoName = invWeapon[0].wpn_ammoName;
                ourHero.obj_Weapon.wpn_ammo = invWeapon[0].wpn_ammo;
                ourHero.obj_Weapon.wpn_range = invWeapon[0].wpn_range;
                // Copies armour slot 0 into ourHero.obj_Armour the same way.
                ourHero.obj_Armour.arm_known = true;
                ourHero.obj_Armour.arm_cursed = false;
                ourHero.obj_Armour.arm_type = invArmour[0].arm_type;
                ourHero.obj_armourWorn = invArmour[0].arm_type;
                ourHero.obj_Armour.arm_name = invArmour[0].arm_name;
                ourHero.obj_Armour.arm_basemod = invArmour[0].arm_basemod;
                ourHero.obj_Armour.arm_modifier = invArmour[0].arm_modifier;
                ourHero.obj_Armour.arm_alive = true;
                ourHero.obj_Armour.arm_sprite = invArmour[0].arm_sprite;
            }
        }

        /// <summary>
        /// Gives each potion slot a different colour picked at random from 25, then loads the
        /// sprite for that colour.
        /// </summary>
        void InitPotionList()
        {
            // potion[] marks colour indexes already used so no two slots share one;
            // maxPotionTypesinWorld must not exceed 25, or the retry loop would never end.
            bool[] potion = new bool[25];
            for (int x = 0; x < 25; x++) { potion[x] = false; }
            for (int x = 0; x < maxPotionTypesinWorld; x++)
            {
                int tmpPotion = random.Next(0, 25);
                // Draws again while the chosen index is already taken. This rejection sampling
                // gets slower as the free indexes run out.
                while (potion[tmpPotion]) { tmpPotion = random.Next(0, 25); }
                potion[tmpPotion] = true; gamePotion[x].ptn_type = tmpPotion;
                gamePotion[x].ptn_drawColor = Color.White;
                gamePotion[x].ptn_known = false;
                // Example: if slot 0 draws 3, it becomes "Green" and loads "items\PotionGreen".
                switch (gamePotion[x].ptn_type)
                {
                    case 0: { gamePotion[x].ptn_color = "Red"; break; }
                    case 1: { gamePotion[x].ptn_color = "Blue"; break; }
                    case 2: { gamePotion[x].ptn_color = "Yellow"; break; }
                    case 3: { gamePotion[x].ptn_color = "Green"; break; }
                    case 4: { gamePotion[x].ptn_color = "Orange"; break; }
                    case 5: { gamePotion[x].ptn_color = "Black"; break; }
                    case 6: { gamePotion[x].ptn_color = "Oily"; break; }
                    case 7: { gamePotion[x].ptn_color = "White"; break; }
                    case 8: { gamePotion[x].ptn_color = "Violet"; break; }
                    case 9: { gamePotion[x].ptn_color = "Purple"; break; }
                    case 10: { gamePotion[x].ptn_color = "Plum"; break; }
                    case 11: { gamePotion[x].ptn_color = "Pink"; break; }
                    case 12: { gamePotion[x].ptn_color = "Magenta"; break; }
                    case 13: { gamePotion[x].ptn_color = "Maroon"; break; }
                    case 14: { gamePotion[x].ptn_color = "Beige"; break; }
                    case 15: { gamePotion[x].ptn_color = "Azure"; break; }
                    case 16: { gamePotion[x].ptn_color = "Brown"; break; }
                    case 17: { gamePotion[x].ptn_color = "Dirty"; break; }
                    case 18: { gamePotion[x].ptn_color = "Cyan"; break; }
                    case 19: { gamePotion[x].ptn_color = "Crimson"; break; }
                    case 20: { gamePotion[x].ptn_color = "Drk Blue"; break; }
                    case 21: { gamePotion[x].ptn_color = "Drk Green"; break; }
                    case 22: { gamePotion[x].ptn_color = "Gold"; break; }
                    case 23: { gamePotion[x].ptn_color = "Honeydew"; break; }
                    case 24: { gamePotion[x].ptn_color = "Khaki"; break; }
                }
                gamePotion[x].ptn_sprite =
                    Content.Load<Texture2D>("items\\Potion" + gamePotion[x].ptn_color);
            }
            //assigned potion types - fixed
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
        }

        /// <summary>
        /// Shuffles the scroll look-up the same way as potions. Each slot gets a distinct type from
        /// 0 to maxScrollTypesinWorld - 1, which picks both the label text and the sprite
        /// "items\scroll" + type.
        /// </summary>
        void InitScrollSet()
        {
            // The switch below only has labels for types 0 to 14. A larger maxScrollTypesinWorld
            // would leave the extra types with no description set here.
            bool[] scroll = new bool[maxScrollTypesinWorld];
            for (int x = 0; x < maxScrollTypesinWorld; x++) { scroll[x] = false; }
            for (int x = 0; x < maxScrollTypesinWorld; x++)
            {
                int tmpScroll = random.Next(0, maxScrollTypesinWorld);
                while (scroll[tmpScroll]) { tmpScroll = random.Next(0, maxScrollTypesinWorld); }
                scroll[tmpScroll] = true; gameScroll[x].scr_type = tmpScroll;
                gameScroll[x].scr_known = false;
                switch (gameScroll[x].scr_type)
                {
                    case 0: { gameScroll[x].scr_description = "Har Fin De Habbin"; break; }
                    case 1: { gameScroll[x].scr_description = "Lo Bidel sin Cha"; break; }
                    case 2: { gameScroll[x].scr_description = "Jing Xaber Re Zevr"; break; }
                    case 3: { gameScroll[x].scr_description = "Thon po frig slav"; break; }
                    case 4: { gameScroll[x].scr_description = "Fing yeo Dadle nik"; break; }
                    case 5: { gameScroll[x].scr_description = "Asl Effel opl kiq"; break; }
                    case 6: { gameScroll[x].scr_description = "Ub Phak Dubb Liquo"; break; }
                    case 7: { gameScroll[x].scr_description = "Saba Grench fa blan"; break; }
                    case 8: { gameScroll[x].scr_description = "Yuu Vecink da Ling"; break; }
                    case 9: { gameScroll[x].scr_description = "Kil ree Sinc Nacin"; break; }
                    case 10: { gameScroll[x].scr_description = "Zindle haba Sel Op"; break; }
                    case 11: { gameScroll[x].scr_description = "Grabe Frombin Sult"; break; }
                    case 12: { gameScroll[x].scr_description = "Prodma Sel Dde ti"; break; }
                    case 13: { gameScroll[x].scr_description = "Carbi De Flavin"; break; }
                    case 14: { gameScroll[x].scr_description = "Jquila Flabor nit"; break; }
                }
                gameScroll[x].scr_sprite =
                    Content.Load<Texture2D>("items\\scroll" + gameScroll[x].scr_type);
            }
            // Names are fixed by slot index 0 to 14, while the label and sprite come from the
            // shuffled type. A given spell looks different in each game.
            gameScroll[0].scr_name = "The Tale of Natare";
            gameScroll[1].scr_name = "Lightning";
            gameScroll[2].scr_name = "Reveal Map";
            gameScroll[3].scr_name = "Identify";
            gameScroll[4].scr_name = "Enchant Weapon";
            gameScroll[5].scr_name = "Enchant Armour";
            gameScroll[6].scr_name = "Summon Monster";
            gameScroll[7].scr_name = "Banish Monster";
            gameScroll[8].scr_name = "Remove Curse";
            gameScroll[9].scr_name = "Reveal Monsters";
            gameScroll[10].scr_name = "Teleport";
            gameScroll[11].scr_name = "Fireball";
            gameScroll[12].scr_name = "Magic Missile";
            gameScroll[13].scr_name = "Detect Magic";
            gameScroll[14].scr_name = "Tornado";
        }

        /// <summary>
        /// Gives each ring slot a distinct random type from 0 to maxRingTypesinWorld - 1. The type
        /// chooses the gem description and sprite, while the slot index fixes the ring's effect
        /// name below.
        /// </summary>
        void InitRingSet()
        {
            bool[] ring = new bool[maxRingTypesinWorld];
            for (int x = 0; x < maxRingTypesinWorld; x++) { ring[x] = false; }
            for (int x = 0; x < maxRingTypesinWorld; x++)
            {
                int tmpRing = random.Next(0, maxRingTypesinWorld);
                while (ring[tmpRing]) { tmpRing = random.Next(0, maxRingTypesinWorld); }
                ring[tmpRing] = true; gameRing[x].rng_type = tmpRing;
                gameRing[x].rng_known = false;
                switch (gameRing[x].rng_type)
                {
                    // Each case sets the visible description and loads a sprite. Types 9, 10 and
                    // 11 all load "items\ring9", so those three share one picture and differ only
                    // in description.
                    case 0:
                        {
                            gameRing[x].rng_description = "Ruby Ring";
                            gameRing[x].rng_sprite =
                                Content.Load<Texture2D>("items\\ring0"); break;
                        }
                    case 1:
                        {
                            gameRing[x].rng_description = "Sapphire Ring";
                            gameRing[x].rng_sprite =
                                Content.Load<Texture2D>("items\\ring1"); break;
                        }
                    case 2:
                        {
                            gameRing[x].rng_description = "Granite Ring";
                            gameRing[x].rng_sprite =
                            Content.Load<Texture2D>("items\\ring2"); break;
                        }
                    case 3:
                        {
                            gameRing[x].rng_description = "Diamond Ring";
                            gameRing[x].rng_sprite =
                                Content.Load<Texture2D>("items\\ring3"); break;
                        }
                    case 4:
                        {
                            gameRing[x].rng_description = "Blood Stone Ring";
                            gameRing[x].rng_sprite =
                                Content.Load<Texture2D>("items\\ring4"); break;
                        }
                    case 5:
                        {
                            gameRing[x].rng_description = "Gold Ring";
                            gameRing[x].rng_sprite =
                                Content.Load<Texture2D>("items\\ring5"); break;
                        }
                    case 6:
                        {
                            gameRing[x].rng_description = "Demon Eye Ring";
                            gameRing[x].rng_sprite =
                                Content.Load<Texture2D>("items\\ring6"); break;
                        }
                    case 7:
                        {
                            gameRing[x].rng_description = "Onyx Ring";
                            gameRing[x].rng_sprite =
                                Content.Load<Texture2D>("items\\ring7"); break;
                        }
                    case 8:
                        {
                            gameRing[x].rng_description = "Ice Ring";
                            gameRing[x].rng_sprite =
                                Content.Load<Texture2D>("items\\ring8"); break;
                        }
                    case 9:
                        {
                            gameRing[x].rng_description = "Silver Ring";
                            gameRing[x].rng_sprite =
                                Content.Load<Texture2D>("items\\ring9"); break;
                        }
                    case 10:
                        {
                            gameRing[x].rng_description = "Moon Stone Ring";
                            gameRing[x].rng_sprite =
                                Content.Load<Texture2D>("items\\ring9"); break;
                        }
                    case 11:
                        {
                            gameRing[x].rng_description = "Twisted Ring";
                            gameRing[x].rng_sprite =
                                Content.Load<Texture2D>("items\\ring9"); break;
                        }
                }
            }
            // Only slots 1, 3, 8 and 10 are marked cursed here; rng_cursed on the other slots is
            // left as it was before this call.
            gameRing[0].rng_name = "Ring of Strength";
            gameRing[1].rng_name = "Ring of Weakness"; gameRing[1].rng_cursed = true;
            gameRing[2].rng_name = "Ring of Health";
            gameRing[3].rng_name = "Ring of Harm"; gameRing[3].rng_cursed = true;
            gameRing[4].rng_name = "Ring of Slumber";
            gameRing[5].rng_name = "Ring of Resist Poison";
            gameRing[6].rng_name = "Ring of Resist Fire";
            gameRing[7].rng_name = "Ring of Healing";
            gameRing[8].rng_name = "Ring of Wounds"; gameRing[8].rng_cursed = true;
            gameRing[9].rng_name = "Ring of Second Sight";
            gameRing[10].rng_name = "Ring of Slowing"; gameRing[10].rng_cursed = true;
            gameRing[11].rng_name = "Ring of Haste";


        }

        #endregion
    }
}
