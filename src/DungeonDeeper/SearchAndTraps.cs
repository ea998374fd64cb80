/*
 * Resolves the hero's search action, the effects of stepping on a hidden trap, the mapping of
 * controller buttons to context actions, and the hero's screen quadrant. All of it works by
 * reading and rewriting the shared character grid gameGrid and the hero object ourHero.
 * InputSearch scans the 3x3 block around a position and turns hidden cells into visible ones; it
 * can also wake a monster or start a dirt transition in transGrid, and it charges a turn through
 * moves and monsterMove. InputTrap picks one of five trap effects at random and writes the used
 * trap cell back as 'q' or '#'. UpdateActionButtons recomputes the four button actions from the
 * hero's cell and the items lying on it, and UpdateHeroQuad must be rerun whenever
 * ourHero.obj_position changes, as InputTrap does after a teleport.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DungeonDeeper
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Checks all nine cells from position-1 to position+1 on both axes, with c and r running
        /// -1..1 and being subtracted, so position must lie at least one cell inside gameGrid on
        /// every side. With autoSearch true it can still reveal doors and traps, but it never wakes
        /// monsters or stirs dirt and costs no turn. found records whether anything happened and
        /// drives the turn accounting at the end.
        /// </summary>
        void InputSearch(GameTime gameTime, Vector2 position, bool autoSearch)
        {
            bool found = false;

            for (int c = -1; c < 2; c++)
            {
                for (int r = -1; r < 2; r++)
                {
                    // The tests below run in sequence on the same cell and each re-reads gameGrid.
                    // Once a cell is rewritten, for example 'd' to 'D', the later tests see the
                    // new value and cannot fire on it again in this pass.
                    if (gameGrid[(int)position.X - c, (int)position.Y - r] == 'd')
                    {
                        // Revealing swaps the hidden character for its visible counterpart: 'd'
                        // becomes 'D', ']' becomes '}' and '[' becomes '{', all with the same
                        // secret-door message. The door sound plays only while gameState is 4, but
                        // the text is sent in every state.
                        gameGrid[(int)position.X - c, (int)position.Y - r] = 'D';
                        ticker = "You found a secret door!";
                        DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                        if (gameState == 4)
                        {
                            Sound.foundDoor.Play(option.opt_soundVolume, 0, 0);
                        }
                        UpdateTicker(gameTime, ticker);
                        found = true;
                    }

                    if (gameGrid[(int)position.X - c, (int)position.Y - r] == ']')
                    {
                        gameGrid[(int)position.X - c, (int)position.Y - r] = '}';
                        ticker = "You found a secret door!";
                        DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                        if (gameState == 4)
                        {
                            Sound.foundDoor.Play(option.opt_soundVolume, 0, 0);
                        }
                        UpdateTicker(gameTime, ticker);
                        found = true;
                    }

                    if (gameGrid[(int)position.X - c, (int)position.Y - r] == '[')
                    {
                        gameGrid[(int)position.X - c, (int)position.Y - r] = '{';
                        ticker = "You found a secret door!";
                        DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                        if (gameState == 4)
                        {
                            Sound.foundDoor.Play(option.opt_soundVolume, 0, 0);
                        }
                        UpdateTicker(gameTime, ticker);
                        found = true;
                    }

                    // A 'Q' found by searching is rewritten in place as 'q', the same value
                    // InputTrap writes after most of its trap effects.
                    if (gameGrid[(int)position.X - c, (int)position.Y - r] == 'Q')
                    {
                        gameGrid[(int)position.X - c, (int)position.Y - r] = 'q';
                        ticker = "You found and disarmed a trap.";
                        DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                        if (gameState == 4)
                        {
                            Sound.disarmTrap.Play(option.opt_soundVolume, 0, 0);
                        }
                        UpdateTicker(gameTime, ticker);
                        found = true;
                    }

                    // A '2' cell wakes a monster only on an active search with gameState 4 and a
                    // roll of 0 from random.Next(0, 20), which returns 0..19, giving one chance in
                    // 20 per matching cell. The random call sits last in the && chain, so a number
                    // is drawn only when the other conditions already hold.
                    if (gameGrid[(int)position.X - c, (int)position.Y - r] == '2' && gameState == 4 && autoSearch == false && random.Next(0, 20) == 0)
                    {
                        bool spawned = false;
                        bool spotTaken = false;

                        // First pass: the cell counts as taken if the hero stands on it or if any
                        // monster there is alive or stoned. A dead, unstoned monster lying on the
                        // cell does not block it.
                        foreach (GameObjectInit monster in monsters)
                        {
                            if (   (   (monster.obj_position == new Vector2((int)position.X - c, (int)position.Y - r))
                                    && (monster.obj_alive == true || monster.obj_stoned   == true)                         )
                                || (ourHero.obj_position == new Vector2((int)position.X - c, (int)position.Y - r)))
                            {
                                spotTaken = true;
                            }
                        }

                        // Second pass: the first monster slot that is neither alive nor stoned is
                        // reused. spawned stops later slots from being used, so at most one
                        // monster appears. If no slot is free or the cell is taken, nothing
                        // happens and found is not set by this cell.
                        foreach (GameObjectInit monster in monsters)
                        {
                            if (spawned == false && spotTaken == false && monster.obj_alive == false && monster.obj_stoned == false)
                            {
                                // The cell becomes 'F' before CreateMonster is called. Position,
                                // awake state, the "summon" behaviour and the "monsters\<name>
                                // spawn" sprite are written after that call, so these are the
                                // values left on the monster.
                                gameGrid[(int)position.X - c, (int)position.Y - r] = 'F';
                                CreateMonster(gameTime, monster, 0, 12);
                                monster.obj_position = new Vector2((int)position.X - c, (int)position.Y - r);
                                monster.obj_awake = true;
                                monster.obj_behavior = "summon";
                                monster.obj_sprite = Content.Load<Texture2D>("monsters\\" + monster.obj_name + " spawn");
                                spawned = true;
                                Sound.skeletonSpawn.Play(option.opt_soundVolume, 0, 0);
                                ticker = "You have awoken the dead!";
                                DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                                found = true;
                                UpdateTicker(gameTime, ticker);
                            }
                        }
                    }

                    // '4' cells use the same two-pass pattern as '2', with three differences: they
                    // also require level 5 or deeper, they pass 20 instead of 12 to CreateMonster,
                    // and they leave the cell as '6' rather than 'F'.
                    if (gameGrid[(int)position.X - c, (int)position.Y - r] == '4' && gameState == 4 && level >= 5 && autoSearch == false && random.Next(0, 20) == 0)
                    {
                        bool spawned = false;
                        bool spotTaken = false;
                        foreach (GameObjectInit monster in monsters)
                        {
                            if (((monster.obj_position == new Vector2((int)position.X - c, (int)position.Y - r)) && ((monster.obj_alive == true) || (monster.obj_stoned == true))) || (ourHero.obj_position == new Vector2((int)position.X - c, (int)position.Y - r)))
                            {
                                spotTaken = true;
                            }
                        }
                        foreach (GameObjectInit monster in monsters)
                        {
                            if (spawned == false && spotTaken == false && monster.obj_alive == false && monster.obj_stoned == false)
                            {
                                gameGrid[(int)position.X - c, (int)position.Y - r] = '6';
                                CreateMonster(gameTime, monster, 0, 20);
                                monster.obj_position = new Vector2((int)position.X - c, (int)position.Y - r);
                                monster.obj_awake = true;
                                Sound.ghoulSpawn.Play(option.opt_soundVolume, 0, 0);
                                monster.obj_behavior = "summon";
                                monster.obj_sprite = Content.Load<Texture2D>("monsters\\" + monster.obj_name + " spawn");
                                spawned = true;
                                ticker = "You have disturbed the resting!";
                                DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                                found = true;
                                UpdateTicker(gameTime, ticker);
                            }
                        }
                    }

                    // A '5' cell gets one roll of 0..19 per matching cell on an active search with
                    // gameState 4, and the branches below split it. A roll of 0 wakes a monster,
                    // but only from level 5 on; 1 or 2 starts Dirt2Gold; 3 to 7 starts Dirt2Floor;
                    // 8 to 19 do nothing. Example: a roll of 5 on any level starts the floor
                    // transition, while a roll of 0 below level 5 does nothing.
                    if (gameGrid[(int)position.X - c, (int)position.Y - r] == '5' && gameState == 4 && autoSearch == false)
                    {
                        int dirtRoll = random.Next(0, 20);
                        
                        // With cheater set, the raw roll is pushed to the ticker so the outcome
                        // can be read.
                        if(cheater)
                        {
                            UpdateTicker(gameTime, dirtRoll.ToString());
                        }
                        
                        if (dirtRoll == 0 && level >= 5)
                        {
                            bool spawned = false;
                            bool spotTaken = false;
                            
                            foreach (GameObjectInit monster in monsters)
                            {
                                if (   ((monster.obj_position == new Vector2((int)position.X - c, (int)position.Y - r))
                                    && ((monster.obj_alive == true) || (monster.obj_stoned == true))) || 
                                       (ourHero.obj_position == new Vector2((int)position.X - c, (int)position.Y - r)))
                                {
                                    spotTaken = true;
                                }
                            }
                            
                            foreach (GameObjectInit monster in monsters)
                            {
                                if (spawned == false && spotTaken == false && monster.obj_alive == false && monster.obj_stoned == false)
                                {
                                    gameGrid[(int)position.X - c, (int)position.Y - r] = 'F';
                                    CreateMonster(gameTime, monster, 0, 34);
                                    monster.obj_position = new Vector2((int)position.X - c, (int)position.Y - r);
                                    monster.obj_awake = true;
                                    monster.obj_behavior = "summon";
                                    monster.obj_sprite = Content.Load<Texture2D>("monsters\\" + monster.obj_name + " spawn");
                                    spawned = true;
                                    Sound.earthElementalSpawn.Play(option.opt_soundVolume, 0, 0);
                                    ticker = "This dirt is alive!";
                                    DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                                    found = true;
                                    UpdateTicker(gameTime, ticker);
                                }
                            }
                        }

                        // A transition starts only when the transGrid cell has none running and
                        // the hero is not on that cell, so a running animation is never restarted.
                        // found is set only when these conditions hold.
                        if ((dirtRoll == 1) || (dirtRoll == 2))
                        {
                            if (transGrid[(int)position.X - c, (int)position.Y - r].tran_alive == false &&
                                ourHero.obj_position != new Vector2((int)position.X - c, (int)position.Y - r))
                            {
                                found = true;
                                // The transition is set up for 4 frames at tran_interval 200 from
                                // tran_timer 0, with '5' as tran_startValue and 'G' as
                                // tran_endValue. gameGrid itself is not written here and stays
                                // '5'.
                                transGrid[(int)position.X - c, (int)position.Y - r].tran_alive = true;
                                transGrid[(int)position.X - c, (int)position.Y - r].tran_currentFrame = 0;
                                transGrid[(int)position.X - c, (int)position.Y - r].tran_endValue     = 'G';
                                transGrid[(int)position.X - c, (int)position.Y - r].tran_frameCount   = 4;
                                transGrid[(int)position.X - c, (int)position.Y - r].tran_interval     = 200;
                                transGrid[(int)position.X - c, (int)position.Y - r].tran_startValue   = '5';
                                transGrid[(int)position.X - c, (int)position.Y - r].tran_timer        = 0;
                                transGrid[(int)position.X - c, (int)position.Y - r].tran_type         = "Dirt2Gold";
                                Sound.dirtCoins.Play(option.opt_soundVolume, 0, 0);
                            }
                        }

                        if ((dirtRoll >= 3) && (dirtRoll <= 7) &&
                            transGrid[(int)position.X - c, (int)position.Y - r].tran_alive == false &&
                            ourHero.obj_position != new Vector2((int)position.X - c, (int)position.Y - r))
                        {
                            found = true;
                            // Same setup as the gold case, except the end value is 'F' and the
                            // type is Dirt2Floor.
                            transGrid[(int)position.X - c, (int)position.Y - r].tran_alive        = true;
                            transGrid[(int)position.X - c, (int)position.Y - r].tran_currentFrame = 0;
                            transGrid[(int)position.X - c, (int)position.Y - r].tran_endValue     = 'F';
                            transGrid[(int)position.X - c, (int)position.Y - r].tran_frameCount   = 4;
                            transGrid[(int)position.X - c, (int)position.Y - r].tran_interval     = 200;
                            transGrid[(int)position.X - c, (int)position.Y - r].tran_startValue   = '5';
                            transGrid[(int)position.X - c, (int)position.Y - r].tran_timer        = 0;
                            transGrid[(int)position.X - c, (int)position.Y - r].tran_type         = "Dirt2Floor";
                                Sound.dirtMove.Play(option.opt_soundVolume, 0, 0);
                        }
                    }

                    // Tutorial case: it tests the hero's own position, not the position argument,
                    // against the fixed cell (11,4) on level 0, and opens (11,3) as 'X'. It is not
                    // gated by autoSearch or gameState. Although it sits inside the 3x3 loop, once
                    // [11,3] is 'X' the condition fails, so it fires at most once per search.
                    if (ourHero.obj_position.     X == 11 && ourHero.obj_position.     Y == 4
                        && gameGrid          [11, 3] != 'X'     && level == 0)
                    {
                        found = true;
                        gameGrid[11, 3] = 'X';
                        ticker = "You have found a gap in the rock that you believe";
                        UpdateTicker(gameTime, ticker);
                        DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                        // The message is split into two lines, and each is sent to both the ticker
                        // and the on-screen queue.
                        ticker = "you can squeeze through just to the north of here.";
                        DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        Sound.dirtMove.Play(option.opt_soundVolume, 0, 0);
                        tutorial.hasSearched = true;
                    }
                }
            }

            // Turn accounting: while gameState is 1 no turn is ever charged. An active search that
            // finds nothing still costs a turn through moves and monsterMove, and plays the dig
            // sound on an 'F' or 'H' cell or the empty-search sound elsewhere. A passive
            // autoSearch that finds nothing is silent.
            if (found == false)
            {
                if (gameState != 1 && !autoSearch)
                {
                    moves++;
                    monsterMove = 1;
                    ticker = "You search but find nothing.";
                    if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'F' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'H')
                    {
                        Sound.tryDig.Play(option.opt_soundVolume, 0, 0);
                    }
                    else
                        Sound.searchNoFind.Play(option.opt_soundVolume, 0, 0);
                }
            }
            else if (gameState != 1)
            {
                // A successful active search also costs a turn. A successful passive one costs
                // none and shows the ring message instead.
                if (autoSearch == false)
                {
                    monsterMove = 1;
                    moves++;
                }
                else
                {
                    UpdateTicker(gameTime, "Your ring has sensed something your eyes could not.");
                     DungeonDeeper.HUD.OnScreenMessage.StartMessage("Your ring has sensed something your eyes could not.", "High");
                }
            }
        }

        /// <summary>
        /// random.Next(0, 5) yields 0..4, so trapType is 1..5 with equal odds. Every case acts on
        /// ourHero and the cell under it.
        /// </summary>
        void InputTrap(GameTime gameTime, GameObjectInit trapie)
        {
            int trapType = random.Next(0, 5) + 1;
            int damage;
            switch (trapType)
            {
                case 1:

                    // Level 6 is the one level where the trap door does not drop the hero: the
                    // cell becomes 'q' and no damage is dealt. On every other level the hero takes
                    // 1..8 damage from random.Next(0, 8) + 1 and enters the "falling" state with
                    // interval 200. fallFrame restarts at 0 and the cell becomes '#'.
                    if (level != 6)
                    {
                        ourHero.obj_effected = "falling";
                        ourHero.obj_interval = 200;
                        ticker = "You have fallen through a trap door!";
                        UpdateTicker(gameTime, ticker);
                        damage = random.Next(0, 8) + 1;
                        ourHero.obj_health = ourHero.obj_health - damage;
                        // ticker is overwritten after the first UpdateTicker. The fall message
                        // therefore goes only to the ticker, and the damage line is what reaches
                        // both outputs at the end of the case.
                        ticker = "You have taken " + damage.ToString() + " damage from the fall.";
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = '#';
                        fallFrame = 0;
                        Sound.fallingScream.Play(option.opt_soundVolume, 0, 0);
                    }

                    if (level == 6)
                    {
                        ticker = "You started to fall through a trap door but narely escaped!";
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = 'q';
                    }

                    // This check runs for both branches, but only the fall branch lowers health. A
                    // fatal fall records the death note, gold and level in lastScore.
                    if (ourHero.obj_health <= 0)
                    {
                        lastScore.deathNote = ourHero.obj_name + " was killed falling into level " + level.ToString() + " with " + heroGold + " gold.";
                        lastScore.deathGold = heroGold;
                        lastScore.deathLevel = level;
                    }
                    UpdateTicker(gameTime, ticker);
                     DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                    break;

                case 2:
                    bool found = false;
                    // The bear trap borrows the first projectile in mapProjectile whose prj_alive
                    // is false and uses it as a one-frame marker at the hero's position; found
                    // stops any later free slot from being taken. If every projectile is alive,
                    // there is no marker, message, hit or sound, but the cell still becomes 'q'.
                    foreach (Projectile projectCheck in mapProjectile)
                    {
                        if (found == false)
                        {
                            if (projectCheck.prj_alive == false)
                            {
                                found = true;
                                projectCheck.prj_alive = true;
                                projectCheck.prj_name = "bear trap";
                                projectCheck.prj_position = ourHero.obj_position;
                                projectCheck.prj_sprite = Content.Load<Texture2D>("gameobjects\\hitspot");
                                projectCheck.prj_direction = "";
                                projectCheck.prj_currentframe = 0;
                                projectCheck.prj_frameCount = 1;
                                projectCheck.prj_interval = 250;
                                projectCheck.prj_timer = 0;
                                ticker = "You have stepped on a bear trap!";
                                UpdateTicker(gameTime, ticker);
                                // Unlike the fall and teleport cases, the death note is written
                                // before the hit without checking health, and deathGold and
                                // deathLevel are not set here.
                                lastScore.deathNote = ourHero.obj_name + " was killed when he stepped on a trap on level " + level.ToString() + " with " + heroGold + " gold.";
                                MagicHit(gameTime, ourHero, 1, 6, 0);
                                // The second argument to SoundEffect.Play is pitch, so 1 raises
                                // the explosion by an octave. The freeze sound below does the
                                // same.
                                Sound.explode.Play(option.opt_soundVolume, 1, 0);
                            }
                        }
                    }
                    gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = 'q';
                    break;

                case 3:
                    ticker = "You have stepped into a freeze trap!";
                     DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = 'q';
                    // While obj_frozen stays set, UpdateActionButtons offers no A-button action.
                    ourHero.obj_frozen = true;
                    Sound.freeze.Play(option.opt_soundVolume, 1, 0);
                    break;

                case 4:
                    ticker = "You have stepped on a teleport trap!";
                     DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = 'q';
                    // The order matters. The hero is moved first, then confused, and then
                    // UpdateHeroQuad recomputes heroQuad from the new position. The 1..8 damage
                    // and the red "-n" in-game message are applied at the destination.
                    ourHero.obj_position = FindanEmptySpot(gameTime, ourHero.obj_position, true);
                    ourHero.obj_confused = true;
                    UpdateHeroQuad(gameTime);
                    damage = random.Next(0, 8) + 1;
                    ourHero.obj_health = ourHero.obj_health - damage;
                    if (ourHero.obj_health <= 0)
                    {
                        lastScore.deathNote = ourHero.obj_name + " was crushed by the force of teleporting on level " + level.ToString() + " with " + heroGold + " gold.";
                        lastScore.deathGold = heroGold;
                        lastScore.deathLevel = level;
                    }
                    UpdateInGameMessage(gameTime, "-" + damage.ToString(), ourHero.obj_position, Color.Red, 1);
                    Sound.teleport.Play(option.opt_soundVolume, 0, 0);
                    break;

                case 5:
                    ticker = "You have stepped on a fire trap!";
                     DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = 'q';
                    ourHero.obj_onfire = true;
                    // A hero whose obj_special is "no_fire" rolls 1..6 and resists on 3 or more,
                    // four chances in six. Otherwise obj_onfire stays set and playerOnFire starts,
                    // with its Volume copied from the options first.
                    if (ourHero.obj_special == "no_fire")
                    {
                        damage = random.Next(0, 6) + 1;
                        if (damage > 2)
                        {
                            UpdateTicker(gameTime, "You resist the fire.");
                             DungeonDeeper.HUD.OnScreenMessage.StartMessage("You resist the fire.", "High");
                            ourHero.obj_onfire = false;
                        }
                    }
                    if (ourHero.obj_onfire == true)
                    {
                        playerOnFire.Volume = option.opt_soundVolume;
                        playerOnFire.Play();
                    }
                    
                    break;
            }
        }
        
        // updates selectable actions for controller
        void UpdateActionButtons(GameTime gameTime)
        {
            // All four actions are reset on every call, so an action from the previous cell is
            // never left behind. B becomes 99 in cheat mode, but any ammo in the hero's weapon
            // overrides that with 1, and X and Y always stay 0.
            buttonAAction = 0;
            if (cheater) buttonBAction = 99;
            else buttonBAction = 0;
            if (ourHero.obj_Weapon.wpn_ammo > 0) buttonBAction = 1;
            buttonXAction = 0;
            buttonYAction = 0;
            // A-button actions are only offered when identify is false and the hero is awake and
            // not frozen; otherwise A stays 0.
            if (identify == false)
            {
                if (ourHero.obj_awake == true && ourHero.obj_frozen == false)
                {
                    // Standing on one of these characters, including any digit '0'..'9', sets A to
                    // 1. The later checks are not else-ifs, so each match overwrites buttonAAction
                    // and the last match wins. The order is tile 1, bookcase 12, armour stand 13,
                    // mapPotion 3, mapWeapon 4, mapArmour 5, mapScroll 6, mapRing 8, mapRange 9,
                    // mapWand 10 or 15, unopened chest 11, and 'X' 2. Example: a scroll lying on
                    // an 'F' cell gives 6.
                    if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'F'
                        || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'H'
                        || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'Q'
                        || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'q'
                        || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'D'
                        || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == '{'
                        || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == '}'
                        || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] >= '0' &&
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] <= '9'))
                    {
                        buttonAAction = 1;
                    }
                    // The bookcase test reads the cell directly north (Y - 1), so the hero must
                    // not be on the top row of gameGrid.
                    if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'P')
                    {
                        buttonAAction = 12;
                        DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Search the", "bookcase", '1', option.opt_trainingMode, false);
                    }

                    // The 3x3 scan includes the hero's own cell. Any 'C' among the nine sets 13
                    // and calls StartHelpMessage again, so two stands call it twice.
                    for (int c = -1; c <= 1; c++)
                    {
                        for (int r = -1; r <= 1; r++)
                        {
                            if (gameGrid[(int)ourHero.obj_position.X + c, (int)ourHero.obj_position.Y + r] == 'C')
                            {
                                DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Search the", "armor stand", '1', option.opt_trainingMode, false);
                                buttonAAction = 13;
                            }
                        }
                    }

                    // Each item list is scanned in full by exact Vector2 equality with the hero's
                    // position. A match sets its action and asks OnScreenHelp for the matching
                    // hint, passing the training-mode option through.
                    foreach (PotionInit potCheck in mapPotion)
                    {
                        if (potCheck.ptn_position == ourHero.obj_position)
                        {
                            DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Grab the", "potion", '1', option.opt_trainingMode, false);
                            buttonAAction = 3;
                        }
                    }

                    foreach (WeaponInit wepCheck in mapWeapon)
                    {
                        if (wepCheck.wpn_position == ourHero.obj_position)
                        {
                            DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Grab the", "weapon", '1', option.opt_trainingMode, false);
                            buttonAAction = 4;
                        }
                    }

                    foreach (ArmourInit armCheck in mapArmour)
                    {
                        if (armCheck.arm_position == ourHero.obj_position)
                        {
                            buttonAAction = 5;
                            DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Grab the", "armor", '1', option.opt_trainingMode, false);
                        }
                    }

                    foreach (ScrollInit scrCheck in mapScroll)
                    {
                        if (scrCheck.scr_position == ourHero.obj_position)
                        {
                            buttonAAction = 6;
                            DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Grab the", "scroll", '1', option.opt_trainingMode, false);
                        }
                    }

                    foreach (RingInit rngCheck in mapRing)
                    {
                        if (rngCheck.rng_position == ourHero.obj_position)
                        {
                            buttonAAction = 8;
                            DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Grab the", "ring", '1', option.opt_trainingMode, false);

                        }
                    }

                    foreach (RangeInit ranCheck in mapRange)
                    {
                        if (ranCheck.ran_position == ourHero.obj_position)
                        {
                            buttonAAction = 9;
                            DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Grab the", "weapon", '1', option.opt_trainingMode, false);
                        }
                    }

                    foreach (WandInit wndCheck in mapWand)
                    {
                        if (wndCheck.wnd_position == ourHero.obj_position)
                        {
                            // A wand whose wnd_type is 99 is offered as a sphere with action 15
                            // instead of a wand with action 10.
                            if (wndCheck.wnd_type == 99)
                            {
                                DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Grab the", "sphere", '1', option.opt_trainingMode, false);
                                buttonAAction = 15;
                            }
                            else
                            {
                                buttonAAction = 10;
                                DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Grab the", "wand", '1', option.opt_trainingMode, false);
                            }
                        }
                    }

                    foreach (ChestInit chestCheck in mapChest)
                    {
                        // Only chests with chest_open false offer action 11.
                        if (chestCheck.chest_position == ourHero.obj_position && chestCheck.chest_open == false)
                        {
                            buttonAAction = 11;
                            DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Open the", "chest", '1', option.opt_trainingMode, false);
                        }
                    }

                    // Standing on 'X' gives action 2 only when level is above 0, so an 'X' on
                    // level 0, such as the gap InputSearch opens, gets no action here. The descend
                    // hint is started only while onHelpInformed is false.
                    if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'X' && level > 0)
                    {
                        buttonAAction = 2;
                        if (!DungeonDeeper.HUD.OnScreenHelp.onHelpInformed)
                            DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Descend into", "the depths", '1', option.opt_trainingMode, false);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the hero's cell to a quadrant index 0..8, laid out as three columns by three rows.
        /// X thresholds of 17 and 34 each add 1, and Y thresholds of 10 and 20 each add 3, so
        /// heroQuad = column + 3 * row. Example: X 20 and Y 25 give 1 + 3 + 3 = 7, while X 5 and Y
        /// 5 give 0. It reads only ourHero.obj_position, so it must run again after any move.
        /// </summary>
        void UpdateHeroQuad(GameTime gameTime)
        {
            heroQuad = 0;
            if (ourHero.obj_position.X >= 17) heroQuad = heroQuad + 1;
            if (ourHero.obj_position.X >= 34) heroQuad = heroQuad + 1;
            if (ourHero.obj_position.Y >= 10) heroQuad = heroQuad + 3;
            if (ourHero.obj_position.Y >= 20) heroQuad = heroQuad + 3;
        }
    }
}
