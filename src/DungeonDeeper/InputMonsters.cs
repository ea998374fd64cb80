/*
 * Runs one AI pass over the first maxItemByType entries of the monsters array, using the frame's
 * GameTime for messages and the ticker. Slugs and cubes rewrite '2' tiles to 'F' whatever their
 * state. Each monster that is alive, awake, not entangled and not stoned then goes through a fixed
 * sequence: Natare and Vampire/Medusa summons, blink, healing, a ranged shot, melee, and finally a
 * greedy single-tile step toward the hero. A local actionTaken flag lets whichever stage acts
 * first block the ranged, melee and movement stages that follow. The pass reads and writes shared
 * state (gameGrid, ourHero, the mapProjectile pool, the ticker text) and loads textures and sounds
 * through Content as it goes. Squish, teleport and door sounds are panned and attenuated by the
 * hero's distance, and monsterMove is reset once every slot is done.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using DungeonDeeper.HUD;

namespace DungeonDeeper
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {        
        /// <summary>
        /// Advances every monster slot by one AI step. The loop index i is both the acting monster
        /// and the slot excluded from occupancy checks. maxItemByType bounds this loop and every
        /// inner scan of monsters, so the array must hold at least that many entries.
        /// </summary>
        private void InputMonsters(GameTime gameTime)
        {
            // Set when a monster steps off a 'D' tile during movement. It is tested and cleared at
            // the end of that monster's turn, so each door noise belongs to exactly one monster.
            bool missingFloor = false;
            // Slots are handled in index order. A monster moved earlier in this pass is already at
            // its new tile when later monsters run their occupancy checks.
            for (int i = 0; i < maxItemByType; i++)
            {
                              
                // This check runs before any alive, awake or stoned test, so it applies to every
                // slot holding one of these two names, whatever its state.
                if(monsters[i].obj_name == "Giant Slug" || monsters[i].obj_name == "Gelatinous Cube")
                {
                    // Only tile code '2' is rewritten; any other tile under the monster is left
                    // alone. Positions are truncated to int to index gameGrid as [x, y].
                    if(gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y] == '2')
                    {
                        // Writing 'F' means a monster staying on the same tile triggers this
                        // branch, and its sound, only once.
                        gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y] = 'F';                        

                        // Pan grows by 0.02 per tile of horizontal offset. A hero 10 tiles to the
                        // monster's right gives 0.2; a hero 10 tiles to its left gives -0.2.
                        float pan = (ourHero.obj_position.X - monsters[i].obj_position.X) * .02f;
                        //Get volume based on distance
                        float volume = MathHelper.Max(2, (Math.Abs(ourHero.obj_position.X - monsters[i].obj_position.X) + (Math.Abs(ourHero.obj_position.Y - monsters[i].obj_position.Y)))) / 2;

                        // The divisor computed above is the Manhattan distance halved, with a
                        // floor of 1. At distance 2 or less the squish plays at the full option
                        // volume; at distance 8 it plays at a quarter of that.
                        Sound.squish.Play(option.opt_soundVolume / volume, 0, pan);
                    }
                }

                //////////////////////////
                //Untangle Me!
                /////////////////////////
                if (monsters[i].obj_entangled && monsters[i].obj_alive && monsters[i].obj_awake && !monsters[i].obj_stoned)
                {
                    // random.Next(0, 6) returns 0 to 5, so each entangled, active monster has a 1
                    // in 6 chance per call of breaking free.
                    if (random.Next(0, 6) == 0)
                    {
                        // The flag is cleared before the turn check below tests obj_entangled
                        // again. A monster that breaks free therefore acts in this same pass.
                        monsters[i].obj_entangled = false;
                        // ticker is shared state. It is overwritten here and by the summon
                        // messages below, and the same text goes to both the on-screen message and
                        // the ticker log.
                        ticker = monsters[i].obj_name + " has broken free of the webbing.";
                        OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                    }
                }
                // Only monsters that are alive, awake, not entangled and not stoned take a turn.
                // Everything from here down to the door noise belongs to that one turn.
                if (monsters[i].obj_alive && monsters[i].obj_awake && !monsters[i].obj_entangled && !monsters[i].obj_stoned)
                {                    
                    // 0 means the monster has not yet acted. Ranged, melee and movement each run
                    // only while it is 0, and the first to set it to 1 blocks the rest. Natare,
                    // summon, blink and heal run regardless of it, though summon, blink and heal
                    // can set it.
                    int actionTaken = 0;
                   
                    //////////////////////
                    //Movement Behavior Check
                    ///////////////////
                    if (monsters[i].obj_behavior != "")
                    {
                        // Any non-empty behavior, such as the 'summon' and 'Blink' values assigned
                        // below, marks the turn as used. While a behavior is set, the monster does
                        // not shoot, melee or step.
                        actionTaken = 1;
                    }

                    ///////////////////////
                    //Bauble Thief Natare
                    ///////////////////
                    if (monsters[i].obj_name == "Natare" && random.Next(0, 5) == 1)
                    {
                        // This has a 1 in 5 chance per turn, because Next(0, 5) returns 0 to 4 and
                        // only 1 matches. The monster object itself is passed, and the call does
                        // not check or set actionTaken.
                        NatareSummon(gameTime, monsters[i]);
                    }

                    ////////////////////////
                    //Vampire/Medusa Summon
                    //////////////////////// 
                    if (monsters[i].obj_name == "Vampire" || monsters[i].obj_name == "Medusa")
                    {
                        if (monsters[i].obj_alive)
                        {
                            //Should we summon?
                            int distX = (int)Math.Abs(ourHero.obj_position.X - monsters[i].obj_position.X);
                            // distX and distY are truncated absolute offsets. Summoning therefore
                            // needs the hero inside the 7 by 7 square centred on the caster (each
                            // offset below 4).
                            int distY = (int)Math.Abs(ourHero.obj_position.Y - monsters[i].obj_position.Y);

                            // Even within range, a summon has only a 1 in 20 chance per turn.
                            if (distX < 4 && distY < 4 && random.Next(0, 20) == 1)
                            {
                                //Find Free Space to summon
                                bool found = false;
                                Vector2 spot = new Vector2(0, 0);

                                int newSpotX = 0;
                                int newSpotY = 0;

                                // 99 means no free slot. The scan below overwrites it with a
                                // reusable slot, and the summon is skipped if it is still 99.
                                int monsterSlot = 99;

                                //Failsafe
                                int failsafe = 0;

                                // Candidate cells are retried until one is accepted or 50 tries
                                // have passed. failsafe counts the tries and is later used to tell
                                // success from giving up.
                                while (!found)
                                {
                                    
                                    failsafe++;
                                    // random.Next(0, 3) - 1 yields -1, 0 or +1 on each axis. Every
                                    // candidate is therefore one of the 3 by 3 cells around the
                                    // caster, diagonals included.
                                    newSpotX = (int)monsters[i].obj_position.X + random.Next(0, 3) - 1;
                                    newSpotY = (int)monsters[i].obj_position.Y + random.Next(0, 3) - 1;

                                    // The cell must be 'F', 'H', 'X' or a digit '0' to '8'. By
                                    // operator precedence, the not-own-cell comparison applies
                                    // only to the digit case; the caster's own cell is rejected in
                                    // every case anyway, because the scan below finds the caster's
                                    // position there.
                                    if (gameGrid[newSpotX, newSpotY] == 'F' || gameGrid[newSpotX, newSpotY] == 'H' || gameGrid[newSpotX, newSpotY] == 'X' || (gameGrid[newSpotX, newSpotY] >= '0' && gameGrid[newSpotX, newSpotY] <= '8' && (newSpotX != monsters[i].obj_position.X || newSpotY != monsters[i].obj_position.Y)))
                                    {
                                        // found is first assumed true, then cleared if the hero,
                                        // or any slot's stored position, equals the candidate. The
                                        // scan compares every slot, alive or dead, so a dead
                                        // slot's leftover position also rejects the cell.
                                        found = true;
                                        for (int z = 0; z < maxItemByType; z++)
                                        {
                                            // Each slot that is neither alive nor stoned
                                            // overwrites monsterSlot, so the highest such index
                                            // wins. Stoned slots are never reused.
                                            if(!monsters[z].obj_alive && !monsters[z].obj_stoned)
                                            {
                                                monsterSlot = z;
                                            }
                                            // Positions are compared as Vector2 values. The
                                            // truncated int candidate matches only monsters
                                            // sitting exactly on whole-number tiles.
                                            if(monsters[z].obj_position == new Vector2(newSpotX, newSpotY) || ourHero.obj_position == new Vector2(newSpotX, newSpotY))
                                            {
                                                found = false;
                                            }
                                        }
                                    }

                                    // After 50 tries without an accepted cell, found is forced
                                    // true only to leave the loop. failsafe then stays at 50, so
                                    // the check below skips the summon.
                                    if (failsafe >= 50 && !found)
                                    {
                                        found = true;
                                    }

                                }

                              

                                // A summon needs both a cell accepted before the 50th try and a
                                // free slot. A cell accepted on exactly the 50th try also fails
                                // this test, because failsafe is then 50.
                                if (failsafe < 50 && monsterSlot != 99)
                                {
                                    if (monsters[i].obj_name == "Vampire")
                                    {
                                        
                                        // A vampire calls CreateMonster with 33 on a 1 in 6 roll
                                        // and with 12 otherwise. The numbers go straight to
                                        // CreateMonster.
                                        if (random.Next(0, 6) == 0)
                                        {
                                          
                                            // CreateMonster fills the free slot first. The
                                            // position, awake and behavior fields are then
                                            // overwritten, so the new monster appears beside the
                                            // caster already active.
                                            CreateMonster(gameTime, monsters[monsterSlot], 0, 33);
                                            monsters[monsterSlot].obj_position = new Vector2(newSpotX, newSpotY);
                                            monsters[monsterSlot].obj_awake = true;
                                            // The 'summon' behavior makes the newcomer's turns
                                            // count as used by the behavior check above, for as
                                            // long as the field stays set.
                                            monsters[monsterSlot].obj_behavior = "summon";
                                            Sound.fireSkeletonSpawn.Play(option.opt_soundVolume, 0, 0);
                                            // This replaces the sprite CreateMonster set with a
                                            // spawn texture loaded by path under the monsters
                                            // content folder.
                                            monsters[monsterSlot].obj_sprite = Content.Load<Texture2D>("monsters" + "\\" + "Skeleton Spawn");
                                            // The message reads the name CreateMonster assigned,
                                            // so it must come after the creation call.
                                            ticker = "The vampire has summoned a " + monsters[monsterSlot].obj_name + "!";
                                            OnScreenMessage.StartMessage(ticker, "High");
                                            UpdateTicker(gameTime, ticker);
                                            // Summoning uses the caster's turn, blocking its
                                            // ranged, melee and movement stages.
                                            actionTaken = 1;
                                        }
                                        else
                                        {
                                            
                                            // The other five in six vampire summons call
                                            // CreateMonster with 12, then apply the same
                                            // placement, awakening, sound, sprite and message
                                            // steps.
                                            CreateMonster(gameTime, monsters[monsterSlot], 0, 12);
                                            monsters[monsterSlot].obj_position = new Vector2(newSpotX, newSpotY);
                                            monsters[monsterSlot].obj_awake = true;
                                            monsters[monsterSlot].obj_behavior = "summon";
                                            Sound.skeletonSpawn.Play(option.opt_soundVolume, 0, 0);
                                            monsters[monsterSlot].obj_sprite = Content.Load<Texture2D>("monsters" + "\\" + "Fire Skeleton Spawn");
                                            ticker = "The vampire has summoned a " + monsters[monsterSlot].obj_name + "!";
                                            OnScreenMessage.StartMessage(ticker, "High");
                                            UpdateTicker(gameTime, ticker);
                                            actionTaken = 1;
                                        }
                                    }
                                    // Medusa summons through CreateMonster with 9 whenever the
                                    // search succeeds; there is no second roll as with the
                                    // vampire.
                                    if (monsters[i].obj_name == "Medusa")
                                    {
                                        CreateMonster(gameTime, monsters[monsterSlot], 0, 9);
                                        monsters[monsterSlot].obj_position = new Vector2(newSpotX, newSpotY);
                                        monsters[monsterSlot].obj_awake = true;
                                        monsters[monsterSlot].obj_behavior = "summon";
                                        Sound.snakeSpawn.Play(option.opt_soundVolume, 0, 0);
                                        // As in the vampire branches, the summoned monster's
                                        // sprite is replaced after creation with a spawn texture.
                                        monsters[monsterSlot].obj_sprite = Content.Load<Texture2D>("monsters" + "\\" + "Giant Snake Spawn");
                                        ticker = "Medusa has summoned a " + monsters[monsterSlot].obj_name + "!";
                                        OnScreenMessage.StartMessage(ticker, "High");
                                        UpdateTicker(gameTime, ticker);
                                        actionTaken = 1;
                                    }
                                }

                            }

                        }
                    }

                    ////////////////////////
                    //Blink
                    /////////////////////////
                    if (monsters[i].obj_special == "blink")
                    {
                        //Should we blink
                        int blink = random.Next(0, 6);
                        // A blink-capable monster tries to teleport on a 1 in 6 roll. The attempt
                        // ignores actionTaken, so it can happen even after a summon this turn.
                        if (blink == 0)
                        {
                            bool found = false;
                            int failsafe = 0;

                            int newSpotX = 0;
                            int newSpotY = 0;

                            while (!found)
                            {

                                failsafe++;
                                // Offsets come from random.Next(0, 9) - 4, so each axis moves -4
                                // to +4 tiles. The Min and Max clamps keep X in 0..mapWidth-1 and
                                // Y in 0..mapHeight-1; for example, X 2 with offset -4 gives -2,
                                // clamped to 0.
                                newSpotX = (int)monsters[i].obj_position.X + random.Next(0, 9) - 4 ;
                                newSpotX = Math.Min(mapWidth - 1, newSpotX);
                                newSpotX = Math.Max(0, newSpotX);
                                newSpotY = (int)monsters[i].obj_position.Y + random.Next(0, 9) - 4 ;
                                newSpotY = Math.Min(mapHeight - 1, newSpotY);
                                newSpotY = Math.Max(0, newSpotY);


                                //Is this a floor tile?
                                if (gameGrid[newSpotX, newSpotY] == 'F' || gameGrid[newSpotX, newSpotY] == 'H' || gameGrid[newSpotX, newSpotY] >= '0' && gameGrid[newSpotX, newSpotY] <= '9')
                                {
                                    // Here floor means 'F', 'H' or a digit '0' to '9', a wider
                                    // digit range than the '0' to '8' used for walking and
                                    // summoning. IsThisSpotEmpty receives the current found value
                                    // and true, and its return value alone decides whether the
                                    // loop ends.
                                    found = IsThisSpotEmpty(gameTime, new Vector2(newSpotX, newSpotY), found, true);
                                }

                                // This is a hard stop after 50 tries. found becomes true only to
                                // exit; the test below uses failsafe to tell a real hit from
                                // giving up, so a hit on the 50th try is dropped.
                                if (failsafe >= 50)
                                {
                                    found = true;
                                }

                            }

                            if (found && failsafe < 50)
                            {
                                // A successful blink uses the turn, so this monster will not
                                // shoot, melee or walk afterwards.
                                actionTaken = 1;
                                // obj_start keeps the tile the monster is leaving, so it must be
                                // written before obj_position changes.
                                monsters[i].obj_start = monsters[i].obj_position;
                                monsters[i].obj_position = new Vector2(newSpotX, newSpotY);
                                // 'Blink' is a non-empty behavior, so later turns are treated as
                                // used by the behavior check while it remains set.
                                monsters[i].obj_behavior = "Blink";
                                // Frame 0 restarts the sprite animation for the new behavior.
                                monsters[i].obj_currentframe = 0;

                                // Pan and volume are computed after the jump, so the teleport
                                // sound is placed at the destination rather than the starting
                                // tile.
                                float pan = (ourHero.obj_position.X - monsters[i].obj_position.X) * .02f;
                                //Get volume based on distance
                                float volume = MathHelper.Max(2, (Math.Abs(ourHero.obj_position.X - monsters[i].obj_position.X) + (Math.Abs(ourHero.obj_position.Y - monsters[i].obj_position.Y)))) / 2;

                                Sound.teleport.Play(option.opt_soundVolume / volume, 0, pan);
                            }
                        }
                    }

                    //////////////////////////
                    //Healer Behavior
                    ///////////////////////
                    if (monsters[i].obj_special == "heal" && monsters[i].obj_health + 6 < monsters[i].obj_maxhealth && monsters[i].obj_alive)
                    {
                        //Should we heal
                        int heal = random.Next(0, 8);
                        // A heal has a 1 in 8 chance per turn, and a successful heal counts as the
                        // monster's action.
                        if (heal == 0)
                        {
                            actionTaken = 1;
                            // Next(0, 4) + 1 gives 1 to 4 HP. The same value feeds the health
                            // change and both messages through add.
                            int addHP = random.Next(0, 4) + 1;
                            string add = addHP.ToString();
                            monsters[i].obj_health = monsters[i].obj_health + addHP;

                            UpdateTicker(gameTime, monsters[i].obj_name + " has healed " + add + " HP.");
                            // The amount floats in green over the monster's tile.
                            UpdateInGameMessage(gameTime, "+" + add, monsters[i].obj_position, Color.Green, 1);

                            ////////////
                            //Natare - Animate Healing!
                            //Draw Healing Sprite
                            if(monsters[i].obj_type == 666 || monsters[i].obj_type == 4)
                            {
                                monsters[i].obj_special = "healing";
                                monsters[i].obj_sprite = Content.Load<Texture2D>("monsters" + "\\" + "Natare_Healing");
                                monsters[i].obj_currentframe = 0;
                                monsters[i].obj_timer = 0;
                            }


                        }
                    }

                    ///////////////////////
                    //Ranged Attack
                    ///////////////////
                    if (actionTaken != 1 && monsters[i].obj_Weapon.wpn_ammoName != "" && monsters[i].obj_Weapon.wpn_ammoName != "none" && monsters[i].obj_alive)
                    {

                        //Am I lined up with the hero
                        bool shootMissile = true;
                        // result stays empty unless the hero shares the monster's row or column
                        // within wpn_range. When set, it also becomes the projectile's direction.
                        string result = "";
                        // Range is inclusive: with wpn_range 5, a hero exactly 5 tiles away still
                        // qualifies.
                        if (monsters[i].obj_position.X == ourHero.obj_position.X && Math.Abs(ourHero.obj_position.Y - monsters[i].obj_position.Y) <= monsters[i].obj_Weapon.wpn_range)
                        {
                            // A larger hero Y fires Down, any other Y fires Up, matching the
                            // movement code, where Down means Y increasing.
                            if (ourHero.obj_position.Y - monsters[i].obj_position.Y > 0)
                            {
                                result = "Down";
                            }
                            else
                            {
                                result = "Up";
                            }
                        }
                        // This test runs after the column test, so when both match it overwrites
                        // result. With the hero on the monster's own tile, the column gives Up and
                        // then the row replaces it with Left.
                        if (monsters[i].obj_position.Y == ourHero.obj_position.Y && Math.Abs(ourHero.obj_position.X - monsters[i].obj_position.X) <= monsters[i].obj_Weapon.wpn_range)
                        {
                            if (ourHero.obj_position.X - monsters[i].obj_position.X > 0)
                            {
                                // A larger hero X fires Right; otherwise Left.
                                result = "Right";
                            }
                            else
                            {
                                result = "Left";
                            }
                        }

                        //Clear the way here
                        shootMissile = ClearThePath(gameTime, monsters[i].obj_position, ourHero.obj_position, result);

                       
                        //Is there a result?
                        if(result != "")
                        {
                         
                            // ClearThePath is called even when result is empty, but its answer
                            // matters only here, in the aligned case.
                            if (shootMissile)
                            {
                                // cheater only adds a debug line to the ticker; it does not change
                                // whether a shot is fired.
                                if (cheater)
                                {
                                    UpdateTicker(gameTime, "Clear Shot!");
                                }
                                
                            //Should someone shoot a missile
                                int rand = random.Next(0, 6);
                                // Even with a clear line, a shot is fired only on a 1 in 6 roll
                                // (Next(0, 6) == 1).
                                if (rand == 1)
                                {
                                    // hasShot limits the monster to the first projectile in
                                    // mapProjectile that is not alive. If every entry is alive,
                                    // nothing is fired and actionTaken stays 0, so the monster can
                                    // still melee or move this turn.
                                    bool hasShot = false;

                                    foreach (Projectile pj in mapProjectile)
                                    {
                                        if (!pj.prj_alive && !hasShot)
                                        {
                                            // The turn is marked used only when a projectile slot
                                            // is actually claimed.
                                            actionTaken = 1;
                                            hasShot = true;
                                            pj.prj_alive = true;
                                            // The projectile copies the weapon's ammo name, range,
                                            // dice, animation interval and frame count, then
                                            // starts at distance 0 on the monster's own tile.
                                            pj.prj_name = monsters[i].obj_Weapon.wpn_ammoName;
                                            pj.prj_range = monsters[i].obj_Weapon.wpn_range;
                                            pj.prj_dieNum = monsters[i].obj_Weapon.wpn_numberDie;
                                            pj.prj_dieSides = monsters[i].obj_Weapon.wpn_damageDie;
                                            pj.prj_distance = 0;
                                            // Both the owner's name and the monster object are
                                            // stored, so later code can identify the shooter
                                            // either way.
                                            pj.prj_owner = monsters[i].obj_name;
                                            pj.prj_attacker = monsters[i];
                                            pj.prj_direction = result;
                                            pj.prj_position = monsters[i].obj_position;
                                            pj.prj_interval = monsters[i].obj_Weapon.wpn_interval;
                                            pj.prj_frameCount = monsters[i].obj_Weapon.wpn_frameCount;

                                            // Sprite and sound are loaded by ammo name. Each ammo
                                            // name needs a matching texture under projectiles and
                                            // a sound under Sounds\Weapons.
                                            pj.prj_sprite = Content.Load<Texture2D>("projectiles" + "\\" + monsters[i].obj_Weapon.wpn_ammoName);
                                            SoundEffect missileSound = Content.Load<SoundEffect>("Sounds" + "\\" + "Weapons" + "\\" + monsters[i].obj_Weapon.wpn_ammoName);

                                            ////////////
                                            //Spider Queen Magic
                                            // Random spell selector
                                            if (monsters[i].obj_type == 35)
                                            {
                                                // For obj_type 35, a spell is rolled after the
                                                // weapon defaults are copied. Next(0, 5) + 1 yields
                                                // 1 to 5; cases 1 to 3 replace the name, timing,
                                                // dice, range, sprite and sound, and rolls 4 and 5
                                                // keep the weapon's ammo, so 3 shots in 5 are
                                                // replaced.
                                                int cast = random.Next(0, 5) + 1;

                                                switch (cast)
                                                {
                                                    // Magic Missile uses 3 dice of 5 sides, a 4-frame
                                                    // animation at interval 150, and range 10.
                                                    case 1:
                                                        pj.prj_name = "Magic Missile";
                                                        pj.prj_interval = 150;
                                                        pj.prj_frameCount = 4;
                                                        pj.prj_dieNum = 3;
                                                        pj.prj_dieSides = 5;
                                                        pj.prj_range = 10;
                                                        pj.prj_sprite = Content.Load<Texture2D>("projectiles" + "\\" + "Magic Missile");
                                                        missileSound = Content.Load<SoundEffect>("Sounds" + "\\" + "Weapons" + "\\" + "Magic Missile");
                                                        break;
                                                    // Tornado uses 4 dice of 4 sides and a 10-frame
                                                    // animation, with the same interval and range as the
                                                    // other spells.
                                                    case 2:
                                                        pj.prj_name = "Tornado";
                                                        pj.prj_interval = 150;
                                                        pj.prj_frameCount = 10;
                                                        pj.prj_dieSides = 4;
                                                        pj.prj_dieNum = 4;
                                                        pj.prj_range = 10;
                                                        pj.prj_sprite = Content.Load<Texture2D>("projectiles" + "\\" + "Tornado");
                                                        missileSound = Content.Load<SoundEffect>("Sounds" + "\\" + "Weapons" + "\\" + "Tornado");
                                                        break;
                                                    // The lowercase name 'fireball' is also the asset
                                                    // name used for both its sprite and its sound. It
                                                    // uses 3 dice of 8 sides.
                                                    case 3:
                                                        pj.prj_name = "fireball";
                                                        pj.prj_interval = 150;
                                                        pj.prj_frameCount = 3;
                                                        pj.prj_dieNum = 3;
                                                        pj.prj_dieSides = 8;
                                                        pj.prj_range = 10;
                                                        pj.prj_sprite = Content.Load<Texture2D>("projectiles" + "\\" + "fireball");
                                                        missileSound = Content.Load<SoundEffect>("Sounds" + "\\" + "Weapons" + "\\" + "fireball");
                                                        break;
                                                }
                                            }

                                            // The shot sound plays at full option volume, centred,
                                            // with no distance falloff. It plays after any spell
                                            // override has replaced missileSound.
                                            missileSound.Play(option.opt_soundVolume, 0, 0);
                                        }
                                    }
                                }
                             }
                         }

                     }

                    //////////////////////////
                    //Lining up to attack
                    /////////////////////////
                    if (actionTaken != 1 && monsters[i].obj_alive && monsters[i].obj_awake)
                    {
                        // This matches the hero's own tile and all eight neighbours, using the
                        // hero's coordinates truncated to int. With the hero at (4,4), any monster
                        // from (3,3) to (5,5) qualifies.
                        if (monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y) || monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X, (int)ourHero.obj_position.Y) || monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y) || monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1) || monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1) || monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1) || monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1) || monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1) || monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1))
                        {
                            //Trapper newAttack
                            if (monsters[i].obj_name == "Trapper" && monsters[i].obj_special != "Trapper")
                            {
                                // A Trapper not yet in its 'Trapper' state acts only when it
                                // stands on the hero's own tile. When it is merely adjacent,
                                // actionTaken stays 0 and it falls through to movement.
                                if (monsters[i].obj_position == ourHero.obj_position)
                                {
                                    actionTaken = 1;
                                    
                                    // Damage is skipped once the hero's health is 0 or less, but
                                    // the catch below still happens.
                                    if(ourHero.obj_health > 0)
                                    {
                                        BattleMath(gameTime, monsters[i], ourHero);
                                    }
                                    // Setting obj_special to 'Trapper' keeps this branch from
                                    // firing again and makes the monster immobile in the check
                                    // below. The hero is also marked entangled.
                                    monsters[i].obj_special = "Trapper";
                                    ourHero.obj_entangled = true;


                                }

                            }
                            else
                            {
                                // Every other adjacent monster, including a Trapper already in its
                                // 'Trapper' state, uses its turn on melee. It does so even when
                                // the hero is already dead, so it stays put instead of walking.
                                actionTaken = 1;
                                ///////
                                //Bugfix - Could die but still keeps attacking
                                ///
                                if(ourHero.obj_health > 0)
                                {
                                    // BattleMath takes the attacker first and the defender, here
                                    // the hero, second.
                                    BattleMath(gameTime, monsters[i], ourHero);
                                }

                            }
                        }
                    }

                    /////////////////////////
                    ///Immobile
                    ////////////////////////
                   
                    if (monsters[i].obj_special == "No Move" || monsters[i].obj_special == "Trapper" || monsters[i].obj_special == "Rabbit")
                    {
                        // These specials block only movement. Because the check sits after the
                        // ranged and melee stages, such monsters can still shoot or strike when
                        // lined up.
                        actionTaken = 1;
                    }
                    ////////////////////////
                    //Start of Monster Movement
                    ///////////////////////
                    if (actionTaken == 0)
                    {
                        // Movement is greedy and tries single steps in a fixed order: down-right,
                        // down-left, up-right, up-left, then right, left, down, up. Each later try
                        // runs only while actionTaken is 0, so the first legal step wins; with the
                        // monster at (5,5) and the hero at (8,3), it tries (6,4), then (6,5), then
                        // (5,4).
                        if (monsters[i].obj_position.Y < ourHero.obj_position.Y && monsters[i].obj_position.X < ourHero.obj_position.X)
                        {
                            // Passable for every monster: 'F', 'H', 'X', 'Q', 'q', 'G', 'D', 'S',
                            // 'N', 's', 'n', '{', '}' and digits '0' to '8'. 'M'/'m' need
                            // obj_friendsoflava or obj_flyer, and 'W'/'w' need obj_swimmer or
                            // obj_flyer. obj_special 'mover' passes any tile; the same list guards
                            // all eight steps.
                            if (gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'F' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'H' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'X' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'Q' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'q' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'G' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'D' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'S' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'N' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 's' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'n' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == '{' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == '}' || (gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] >= '0' && gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] <= '8') || monsters[i].obj_special == "mover" || ((gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'M' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'm') && (monsters[i].obj_friendsoflava || monsters[i].obj_flyer)) || ((gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'W' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1] == 'w') && (monsters[i].obj_swimmer || monsters[i].obj_flyer)))
                            {
                                //Is there a monster here?
                                bool badMove = false;
                                // Any other monster that is alive or stoned on the target tile
                                // blocks the step; dead slots do not.
                                for (int z = 0; z < maxItemByType; z++)
                                {
                                    if (z != i && (monsters[z].obj_alive || monsters[z].obj_stoned))
                                    {
                                        if (monsters[z].obj_position == new Vector2((int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1))
                                        {
                                            badMove = true;                                            
                                        }
                                    }
                                    
                                    
                                }

                                //Is a player here?
                                if(ourHero.obj_position == new Vector2((int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y + 1))
                                {
                                    // Movement never enters the hero's tile; contact happens
                                    // through the melee check above.
                                    badMove = true;
                                }
                              
                                
                                // Only an unblocked step moves the monster. A blocked one leaves
                                // actionTaken at 0, so the next direction in the order is still
                                // tried.
                                if (!badMove)
                                {
                                    //Create door noice
                                    if (gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y] == 'D')
                                    {
                                        // The tile being left is read before the position changes,
                                        // so leaving a 'D' tile queues the door noise.
                                        missingFloor = true;
                                    }

                                    // A diagonal step changes both axes by one and does not touch
                                    // obj_facingLeft.
                                    monsters[i].obj_position.Y = monsters[i].obj_position.Y + 1;
                                    monsters[i].obj_position.X = monsters[i].obj_position.X + 1;
                                
                                    actionTaken = 1;
                                }
                            }
                        }
                        // This runs only if the down-right step did not happen. It steps down-left
                        // when the hero has a larger Y and a smaller X.
                        if (actionTaken == 0 && monsters[i].obj_position.Y < ourHero.obj_position.Y && monsters[i].obj_position.X > ourHero.obj_position.X)
                        {

                            if (gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'F' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'H' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'X' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'Q' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'q' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'G' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'D' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'S' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'N' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 's' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'n' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == '{' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == '}' || (gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] >= '0' && gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] <= '8') || monsters[i].obj_special == "mover" || ((gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'M' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'm') && (monsters[i].obj_friendsoflava || monsters[i].obj_flyer)) || ((gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'W' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1] == 'w') && (monsters[i].obj_swimmer || monsters[i].obj_flyer)))
                            {
                                bool badMove = false;
                                // The occupancy test is the same as for the first diagonal, aimed
                                // at the down-left tile.
                                for (int z = 0; z < maxItemByType; z++)
                                {
                                    if (z != i && (monsters[z].obj_alive || monsters[z].obj_stoned))
                                    {
                                        if (monsters[z].obj_position == new Vector2((int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1))
                                        {
                                            badMove = true;
                                        }
                                    }
                                   
                                }

                                if (ourHero.obj_position == new Vector2((int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y + 1))
                                {
                                    badMove = true;
                                }
                               
                                
                                // The door check and position update follow the same pattern as
                                // the first diagonal.
                                if (!badMove)
                                {
                                    if (gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y] == 'D')
                                    {
                                        missingFloor = true;
                                    }


                                    monsters[i].obj_position.Y = monsters[i].obj_position.Y + 1;
                                    monsters[i].obj_position.X = monsters[i].obj_position.X - 1;
                               
                                    actionTaken = 1;
                                }
                            }
                        }
                        // Up-right step: the hero has a smaller Y and a larger X.
                        if (actionTaken == 0 && monsters[i].obj_position.Y > ourHero.obj_position.Y && monsters[i].obj_position.X < ourHero.obj_position.X)
                        {

                            if (gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'F' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'H' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'X' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'Q' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'q' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'G' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'D' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'S' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'N' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 's' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'n' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == '{' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == '}' || (gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] >= '0' && gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] <= '8') || monsters[i].obj_special == "mover" || ((gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'M' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'm') && (monsters[i].obj_friendsoflava || monsters[i].obj_flyer)) || ((gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'W' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1] == 'w') && (monsters[i].obj_swimmer || monsters[i].obj_flyer)))
                            {
                                bool badMove = false;
                                // The occupancy test targets the up-right tile, skipping this
                                // monster's own slot.
                                for (int z = 0; z < maxItemByType; z++)
                                {
                                    if (z != i && (monsters[z].obj_alive || monsters[z].obj_stoned))
                                    {
                                        if (monsters[z].obj_position == new Vector2((int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1))
                                        {
                                            badMove = true;
                                        }
                                    }
                                    
                                }

                                if (ourHero.obj_position == new Vector2((int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y - 1))
                                {
                                    badMove = true;
                                }
                                
                                
                                if (!badMove)
                                {
                                    if (gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y] == 'D')
                                    {
                                        missingFloor = true;
                                    }


                                    // Y decreases here, which the ranged code calls Up.
                                    monsters[i].obj_position.Y = monsters[i].obj_position.Y - 1;
                                    monsters[i].obj_position.X = monsters[i].obj_position.X + 1;
                                
                                    actionTaken = 1;
                                }
                            }
                        }
                        // Up-left is the last diagonal option, tried when the hero has a smaller Y
                        // and a smaller X.
                        if (actionTaken == 0 && monsters[i].obj_position.Y > ourHero.obj_position.Y && monsters[i].obj_position.X > ourHero.obj_position.X)
                        {

                            if (gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'F' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'H' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'X' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'Q' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'q' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'G' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'D' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'S' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'N' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 's' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'n' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == '{' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == '}' || (gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] >= '0' && gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] <= '8') || monsters[i].obj_special == "mover" || ((gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'M' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'm') && (monsters[i].obj_friendsoflava || monsters[i].obj_flyer)) || ((gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'W' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1] == 'w') && (monsters[i].obj_swimmer || monsters[i].obj_flyer)))
                            {
                                bool badMove = false;
                                for (int z = 0; z < maxItemByType; z++)
                                {
                                    if (z != i && (monsters[z].obj_alive || monsters[z].obj_stoned))
                                    {
                                        if (monsters[z].obj_position == new Vector2((int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1))
                                        {
                                            badMove = true;
                                        }
                                    }
                                    
                                }

                                if (ourHero.obj_position == new Vector2((int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y - 1))
                                {
                                    badMove = true;
                                }
                               
                                
                                if (!badMove)
                                {
                                    if (gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y] == 'D')
                                    {
                                        missingFloor = true;
                                    }


                                    // Both axes move toward the hero by one tile.
                                    monsters[i].obj_position.Y = monsters[i].obj_position.Y - 1;
                                    monsters[i].obj_position.X = monsters[i].obj_position.X - 1;
                                
                                    actionTaken = 1;
                                }
                            }
                        }
                        // Straight steps are fallbacks. They also run when a diagonal applied but
                        // was blocked, so a monster hemmed in diagonally can still slide along one
                        // axis.
                        if (actionTaken == 0 && monsters[i].obj_position.X < ourHero.obj_position.X)
                        {

                            if (gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'F' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'H' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'X' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'Q' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'q' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'G' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'D' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'S' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'N' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 's' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'n' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == '}' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == '{' || (gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] >= '0' && gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] <= '8') || monsters[i].obj_special == "mover" || ((gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'M' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'm') && (monsters[i].obj_friendsoflava || monsters[i].obj_flyer)) || ((gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'W' || gameGrid[(int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y] == 'w') && (monsters[i].obj_swimmer || monsters[i].obj_flyer)))
                            {
                                bool badMove = false;
                                // This scan checks other monsters and the hero against the tile to
                                // the right.
                                for (int z = 0; z < maxItemByType; z++)
                                {
                                    if (z != i && (monsters[z].obj_alive || monsters[z].obj_stoned))
                                    {
                                        if (monsters[z].obj_position == new Vector2((int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y))
                                        {
                                            badMove = true;
                                        }
                                    }
                                    if (ourHero.obj_position == new Vector2((int)monsters[i].obj_position.X + 1, (int)monsters[i].obj_position.Y))
                                    {
                                        badMove = true;
                                    }
                                }
                               
                                
                                if (!badMove)
                                {
                                    if (gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y] == 'D')
                                    {
                                        missingFloor = true;
                                    }


                                    // Horizontal steps are the only ones that set facing: false
                                    // for a step right here, true for a step left below.
                                    monsters[i].obj_position.X = monsters[i].obj_position.X + 1;
                                    actionTaken = 1;
                                    monsters[i].obj_facingLeft = false;
                                }
                            }


                     
                        }
                        // The left step is tried when the hero's X is smaller and no earlier step
                        // has moved the monster.
                        if (actionTaken == 0 && monsters[i].obj_position.X > ourHero.obj_position.X)
                        {

                            if (gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'F' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'H' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'X' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'Q' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'q' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'G' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'D' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'S' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'N' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 's' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'n' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == '{' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == '}' || (gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] >= '0' && gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] <= '8') || monsters[i].obj_special == "mover" || ((gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'M' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'm') && (monsters[i].obj_friendsoflava || monsters[i].obj_flyer)) || ((gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'W' || gameGrid[(int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y] == 'w') && (monsters[i].obj_swimmer || monsters[i].obj_flyer)))
                            {
                                bool badMove = false;
                                for (int z = 0; z < maxItemByType; z++)
                                {
                                    if (z != i && (monsters[z].obj_alive || monsters[z].obj_stoned))
                                    {
                                        if (monsters[z].obj_position == new Vector2((int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y))
                                        {
                                            badMove = true;
                                        }
                                    }
                                    
                                    if (ourHero.obj_position == new Vector2((int)monsters[i].obj_position.X - 1, (int)monsters[i].obj_position.Y))
                                    {
                                        badMove = true;
                                    }
                                }
                                
                                
                                if (!badMove)
                                {
                                    if (gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y] == 'D')
                                    {
                                        missingFloor = true;
                                    }


                                    // Moving left is the one case that sets obj_facingLeft to
                                    // true.
                                    monsters[i].obj_position.X = monsters[i].obj_position.X - 1;
                                    actionTaken = 1;
                                    monsters[i].obj_facingLeft = true;
                                }
                            }
                        }
                        // Vertical steps come last; this one steps down when the hero's Y is
                        // larger.
                        if (actionTaken == 0 && monsters[i].obj_position.Y < ourHero.obj_position.Y)
                        {
                            if (gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'F' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'H' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'X' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'Q' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'q' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'G' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'D' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'S' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'N' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 's' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'n' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == '{' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == '}' || (gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] >= '0' && gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] <= '8') || monsters[i].obj_special == "mover" || ((gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'M' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'm') && (monsters[i].obj_friendsoflava || monsters[i].obj_flyer)) || ((gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'W' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1] == 'w') && (monsters[i].obj_swimmer || monsters[i].obj_flyer)))
                            {
                                bool badMove = false;
                                for (int z = 0; z < maxItemByType; z++)
                                {
                                    if (z != i && (monsters[z].obj_alive || monsters[z].obj_stoned))
                                    {
                                        if (monsters[z].obj_position == new Vector2((int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1))
                                        {
                                            badMove = true;
                                        }
                                    }
                                }

                                // As with the diagonals, the hero's tile counts as blocked.
                                if (ourHero.obj_position == new Vector2((int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y + 1))
                                {
                                    badMove = true;
                                }
                                               
                                if (!badMove)
                                {
                                    if (gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y] == 'D')
                                    {
                                        missingFloor = true;
                                    }

                                    // A vertical step leaves obj_facingLeft unchanged.
                                    monsters[i].obj_position.Y = monsters[i].obj_position.Y + 1;
                                    actionTaken = 1;
                                }
                            }
                        }
                        // Up is the final fallback. If it is blocked too, the monster stays where
                        // it is this turn, with actionTaken still 0.
                        if (actionTaken == 0 && monsters[i].obj_position.Y > ourHero.obj_position.Y)
                        {
                            if (gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'F' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'H' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'X' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'G' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'Q' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'q' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'D' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'S' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'N' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 's' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'n' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == '{' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == '}' || (gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] >= '0' && gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] <= '8') || monsters[i].obj_special == "mover" || ((gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'M' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'm') && (monsters[i].obj_friendsoflava || monsters[i].obj_flyer)) || ((gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'W' || gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1] == 'w') && (monsters[i].obj_swimmer || monsters[i].obj_flyer)))
                            {
                                bool badMove = false;
                                for (int z = 0; z < maxItemByType; z++)
                                {
                                    if (z != i && (monsters[z].obj_alive || monsters[z].obj_stoned))
                                    {
                                        if (monsters[z].obj_position == new Vector2((int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1))
                                        {
                                            badMove = true;
                                        }
                                    }
                                    if (ourHero.obj_position == new Vector2((int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y - 1))
                                    {
                                        badMove = true;
                                    }
                                }
                               
                                if (!badMove)
                                {
                                    // Leaving a door tile upward queues the door noise like every
                                    // other direction.
                                    if (gameGrid[(int)monsters[i].obj_position.X, (int)monsters[i].obj_position.Y] == 'D')
                                    {
                                        missingFloor = true;
                                    }


                                    monsters[i].obj_position.Y = monsters[i].obj_position.Y - 1;
                                    actionTaken = 1;
                                }
                            }
                        }
                        
                    }

                    // This runs at the end of each active monster's turn. The sound uses the
                    // monster's new tile, after it has left the door.
                    if (missingFloor)
                    {
                        float pan = (ourHero.obj_position.X - monsters[i].obj_position.X) * .02f;
                        //Get volume based on distance
                        float volume = MathHelper.Max(2, (Math.Abs(ourHero.obj_position.X - monsters[i].obj_position.X) + (Math.Abs(ourHero.obj_position.Y - monsters[i].obj_position.Y)))) / 2;

                        // The sound uses the same falloff as the others: full volume within 2
                        // tiles, half at 4, a quarter at 8.
                        Sound.doorNoise.Play(option.opt_soundVolume / volume, 0, pan);
                        // The flag is cleared so the next monster's turn starts with no pending
                        // door noise.
                        missingFloor = false;
                    }
                }
            }
            // monsterMove is reset once, after all maxItemByType slots are processed, not after
            // each monster.
            monsterMove = 0;
        }


    }

}
