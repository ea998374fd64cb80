/*
 * Resolves combat and picks free map cells for the game class. BattleMath handles one melee swing.
 * It rolls a d20 against the attacker's and defender's modifiers, and on a hit it may trigger the
 * attacker's special effect. If no effect fires, it deals weapon damage instead. It then handles
 * the defender's death: awards, the death note and a possible item drop. On a miss it shows a miss
 * marker or may apply critical self-damage. MagicHit applies spell damage with no hit roll and
 * grants experience, wand charges and kill-based awards. FindanEmptySpot draws random grid cells
 * until one is free of every placed object. All three share the random generator, ourHero, option,
 * the ticker field and the map collections, and report through UpdateTicker, UpdateInGameMessage
 * and OnScreenMessage.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Audio;
using System.Text.RegularExpressions;
using DungeonDeeper.HUD;

namespace DungeonDeeper
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        // begin functions

        private void BattleMath(GameTime gameTime, GameObjectInit attacker, GameObjectInit defender)
        {      
            // Although its comment says otherwise, theyHit is used further down to sum the
            // attacker's weapon damage dice, not a hit chance.
            int weHit = 0; //sets the chance for the user to hit
            int theyHit = 0; //sets the chance for a monster to hit
            string message; //sets the battle messages on the screen

            string attackerName = attacker.obj_name;
            string defenderName = defender.obj_name;
            // Set to true when a special effect fires on this swing; a true value skips the normal
            // weapon damage, the wake-up and the disguise reveal for that hit.
            bool displayed = false; //works with messages
            
            // These substitutions change only the text of messages and the death-note article;
            // comparisons and some messages still use the real obj_name.
            if (attacker.obj_blind)
            {
                defenderName = "something";
            }
            if (defender.obj_blind)
            {
                attackerName = "something";
            }
        
            // random.Next(0, 20) returns 0 to 19, so adding 1 gives a d20 roll from 1 to 20.
            weHit = random.Next(0, 20) + 1;

            // A "No Move" attacker has its roll forced to 20, so its first swing always hits. It
            // also drops its disguise: Mimic and Animated Armor clear their special, while
            // Trapper's special becomes "Trapper", and each swaps in its own sprite and frame
            // count.
            if (attacker.obj_special == "No Move")
            {
                weHit = 20;
                if (attacker.obj_name == "Mimic")
                {
                    attacker.obj_special = "";
                    attacker.obj_sprite = Content.Load<Texture2D>("monsters\\mimic");
                    attacker.obj_frameCount = 5;
                }
                if (attacker.obj_name == "Animated Armor")
                {
                    attacker.obj_special = "";
                    attacker.obj_sprite = Content.Load<Texture2D>("monsters\\animated armor");
                    attacker.obj_frameCount = 4;
                }
                if (attacker.obj_name == "Trapper")
                {
                     attacker.obj_special = "Trapper";
                    attacker.obj_sprite = Content.Load<Texture2D>("monsters\\trapper");
                    attacker.obj_frameCount = 2;
                }
            }

            // A hit needs roll + attacker strength + weapon hit modifier − defender strength −
            // armour base − armour modifier > 10, or a natural 20. Example: roll 12, strength 2,
            // hit +1, defender strength 1, base 3, modifier 0 gives 12+3−4 = 11, a hit. A natural
            // 1 still hits if the modifiers push the total past 10, e.g. 1+12−2 = 11.
            if ((weHit + ((attacker.obj_strength) + (attacker.obj_Weapon.wpn_hitModifier)) - (defender.obj_strength) - (defender.obj_Armour.arm_basemod) - (defender.obj_Armour.arm_modifier) > 10) || ((weHit == 20) && (weHit != 1)))
            {
                // A stoned defender is spared every special effect, but because displayed stays
                // false it still takes normal weapon damage below.
                if (defender.obj_stoned == false)
                {
                    // Each case below rolls dam over its own range and fires its effect only on a
                    // 0, so the chance is 1 in the range size.
                    int dam = 0; //used for additional damage
                
                    // Security Level Nasty
                    switch (attacker.obj_special)
                    {
                        // Doppleganger
                        case "dopple":
                            // The doppleganger switches to the "summon" behaviour and restarts its
                            // animation. It also copies the hero's armour type and name. Its
                            // special is cleared, so this happens once, and because displayed
                            // stays false the swing still deals normal damage.
                            attacker.obj_behavior = "summon";
                            attacker.obj_special = "";
                            attacker.obj_currentframe = 0;
                            attacker.obj_timer = 0;
                            Sound.doppleTrain.Play(option.opt_soundVolume, 0, 0);
                            // The two branches differ only in which transformation sprite is
                            // loaded.
                            if (option.opt_playasNatare == true)
                            {
                                attacker.obj_sprite = Content.Load<Texture2D>("monsters\\Doppleganger to Natare");
                                attacker.obj_Armour.arm_type = ourHero.obj_Armour.arm_type;
                                attacker.obj_Armour.arm_name = ourHero.obj_Armour.arm_name;
                            }
                            else
                            {
                                attacker.obj_sprite = Content.Load<Texture2D>("monsters\\Doppleganger to Hero");
                                attacker.obj_Armour.arm_type = ourHero.obj_Armour.arm_type;
                                attacker.obj_Armour.arm_name = ourHero.obj_Armour.arm_name;
                            }
                            break;
                        // Baron Ice
                        case "freeze":
                            // 1 in 3 chance (0 out of 0–2) to freeze the defender.
                            dam = random.Next(0, 3);
                            if (dam == 0)
                            {
                                defender.obj_frozen = true;
                                message = attackerName + " froze " + defenderName + ".";
                                UpdateTicker(gameTime, message);
                                Sound.freeze.Play(option.opt_soundVolume, 0, 0);
                                displayed = true;
                            }
                            break;
                        // Cockatrice
                        case "stone":
                            // 1 in 8 chance to stone the defender; later hits on it skip special
                            // effects through the stoned check above.
                            dam = random.Next(0, 8);
                            if (dam == 0)
                            {
                                defender.obj_stoned = true;
                                message = attackerName + " turned " + defenderName + " to stone.";
                                UpdateTicker(gameTime, message);
                                displayed = true;

                            }
                            break;
                        // Venemous Toad
                        case "poison":
                            // Normally a 1 in 3 chance to poison. A "no_poison" defender rerolls
                            // over 0–9: 1–4 print a resist message, 5–9 pass silently, and 0 still
                            // poisons, so the chance drops to 1 in 10.
                            dam = random.Next(0, 3);
                            if (defender.obj_special == "no_poison")
                            {
                                dam = random.Next(0, 10);
                                if ((dam == 1) || (dam == 2) || (dam == 3) || (dam == 4))
                                {
                                    message = "You resisted the " + attacker.obj_name + "'s poison.";
                                    UpdateTicker(gameTime, message);
                                }
                            }

                            if (dam == 0)
                            {
                                defender.obj_poisoned = true;
                                message = attackerName + " poisoned " + defenderName + ".";
                                UpdateTicker(gameTime, message);
                                displayed = true;
                            }
                            break;
                        // Quasit
                        case "swarm":
                            // 1 in 3 chance to blind the defender. The attacker is also moved onto
                            // the defender's own cell, and the blinding is announced both on
                            // screen and in the ticker.
                            dam = random.Next(0, 3);
                            if (dam == 0)
                            {
                                defender.obj_blind = true;
                                attacker.obj_position = defender.obj_position;
                                message = defenderName + " is being blinded by the swarm!";
                                OnScreenMessage.StartMessage(message, "High");
                                UpdateTicker(gameTime, message);
                                displayed = true;
                                attacker.obj_Weapon.wpn_snd_hit.Play(option.opt_soundVolume, 0, 0);
                            }
                            break;
                        // Wight
                        case "sleep":
                            // Sleep only works on a defender that is awake and whose obj_type is
                            // not in this list; defenders of the listed types are never put to
                            // sleep here. An eligible defender then has a 1 in 4 chance.
                            if ((defender.obj_awake == true) && (defender.obj_type != 1)
                                 && (defender.obj_type != 3) && (defender.obj_type != 4) && (defender.obj_type != 11)
                                 && (defender.obj_type != 12) && (defender.obj_type != 14) && (defender.obj_type != 16)
                                 && (defender.obj_type != 18) && (defender.obj_type != 19) && (defender.obj_type != 20)
                                 && (defender.obj_type != 21) && (defender.obj_type != 23) && (defender.obj_type != 24)
                                 && (defender.obj_type != 27) && (defender.obj_type != 30) && (defender.obj_type != 31)
                                 && (defender.obj_type != 32) && (defender.obj_type != 33) && (defender.obj_type != 34)
                                 && (defender.obj_type != 36) && (defender.obj_type != 40) && (defender.obj_type != 666)
                                 && (defender.obj_type != 667) && (defender.obj_type != 668))
                            {
                                dam = random.Next(0, 4);
                                if (dam == 0)
                                {
                                    // The sleep sets displayed, so this swing does not deal damage
                                    // and does not immediately wake the defender again.
                                    defender.obj_awake = false;
                                    message = defenderName + " was put to sleep.";
                                    UpdateTicker(gameTime, message);
                                    displayed = true;
                                }
                            }
                            break;
                        // Neo Narmoon
                        case "confuse":
                            dam = random.Next(0, 3);
                            if (dam == 0)
                            {
                                defender.obj_confused = true;
                                message = defenderName + " was confused.";
                                UpdateTicker(gameTime, message);
                                displayed = true;
                            }
                            break;
                        // Destroyer
                        case "weapon":
                            // 1 in 3 chance, but only when the hero holds a weapon whose ammoName
                            // is "none". The effect always lands on ourHero's weapon, whatever
                            // object was passed as defender.
                            dam = random.Next(0, 3);
                            if ((dam == 0) && (ourHero.obj_weaponHeld != 0) && (ourHero.obj_Weapon.wpn_ammoName == "none"))
                            {
                                // The damage modifier drops first while it is above the hit
                                // modifier and above −4. Otherwise the hit modifier drops if it is
                                // above −4, so neither falls below −4. Example: damage +2, hit +1
                                // makes damage +1; next time they are equal, so hit goes to 0.
                                if ((ourHero.obj_Weapon.wpn_damModifier > ourHero.obj_Weapon.wpn_hitModifier) && (ourHero.obj_Weapon.wpn_damModifier > -4))
                                {
                                    ourHero.obj_Weapon.wpn_damModifier -= 1;

                                    // The same reduction is mirrored onto the equipped entry in
                                    // invWeapon so the inventory copy matches the held weapon's
                                    // stats.
                                    foreach (WeaponInit wpn in invWeapon)
                                    {
                                        if (wpn.wpn_equiped == true)
                                        {
                                            wpn.wpn_damModifier -= 1;
                                        }
                                    }

                                    UpdateInGameMessage(gameTime, "-1", ourHero.obj_position,
                                                Color.Blue, 1.0f);
                                    ticker = "Your " + ourHero.obj_Weapon.wpn_name + " has been weakened.";
                                    UpdateTicker(gameTime, ticker);
                                    displayed = true;
                                }
                                else
                                {
                                    if ((ourHero.obj_Weapon.wpn_hitModifier > -4))
                                    {
                                        ourHero.obj_Weapon.wpn_hitModifier -= 1;
                                        // Same mirroring as above, here for the hit modifier.
                                        foreach (WeaponInit wpn in invWeapon)
                                        {  
                                            if (wpn.wpn_equiped == true)
                                            {
                                                wpn.wpn_hitModifier-= 1;
                                            }
                                        }
                                        UpdateInGameMessage(gameTime, "-1", ourHero.obj_position,
                                                    Color.Green, 1.0f);
                                        ticker = "Your " + ourHero.obj_Weapon.wpn_name + " has been weakened.";
                                        UpdateTicker(gameTime, ticker);
                                        displayed = true;
                                    }
                                }
                        
                            }
                            break;
                        // Destroyer Armor
                        case "armour":
                            // 1 in 6 chance, only when the hero wears armour whose modifier is
                            // above −4, so the modifier bottoms out at −4.
                            dam = random.Next(0, 6);
                            if ((dam == 0) && (ourHero.obj_armourWorn != 0) && (ourHero.obj_Armour.arm_modifier > -4))
                            {                
                                ourHero.obj_Armour.arm_modifier -= 1;
                                // Keeps the equipped inventory armour in step with ourHero's worn
                                // copy.
                                foreach (ArmourInit armr in invArmour)
                                {
                                    if (armr.arm_equiped == true)
                                    {
                                        armr.arm_modifier -= 1;
                                    }
                                }
                                UpdateInGameMessage(gameTime, "-1", ourHero.obj_position,
                                            Color.LightBlue, 1.0f);
                                ticker = "Your " + ourHero.obj_Armour.arm_name + " has been weakened.";
                                UpdateTicker(gameTime, ticker);
                                displayed = true;
                            }
                            break;
                        // Ghost
                        case "mover":
                            // 1 in 6 chance. It applies only when the attacker's name is "Ghost"
                            // and heroLevel is above 1, so a level-1 hero is never drained.
                            dam = random.Next(0, 6);
                            if ((dam == 0) && (attacker.obj_name == "Ghost") && (heroLevel > 1))
                            {
                                // random.Next(0, 7) + 4 gives 4 to 10, taken from both maximum and
                                // current health along with one level.
                                int expLoss = random.Next(0, 7) + 4;
                                ourHero.obj_level--;
                                ourHero.obj_maxhealth-= expLoss;
                                ourHero.obj_health-= expLoss;
                                ticker = "You have been drained a level!";
                                UpdateTicker(gameTime, ticker);
                                UpdateInGameMessage(gameTime, "-1", ourHero.obj_position,
                                                Color.Orange, 1.0f);
                                displayed = true;
                            }
                            break;
                        // Skyre Ogre
                        case "weak":
                            // 1 in 6 chance; only current strength is lowered, unlike the sap case
                            // below, which also lowers maxStrength.
                            dam = random.Next(0, 6);
                            if (dam == 0)
                            {                  
                                ourHero.obj_strength--;
                                UpdateInGameMessage(gameTime, "-1", ourHero.obj_position,
                                                Color.Gray, 1.0f);
                                ticker = "You have been weakened.";
                                UpdateTicker(gameTime, ticker);
                                displayed = true;
                            }
                            break;
                        // Gargoyle
                        case "sap":
                            dam = random.Next(0, 6);
                            if (dam == 0)
                            {
                                ourHero.obj_strength--;
                                // Lowering maxStrength as well makes this loss count against the
                                // hero's strength ceiling, not just the current value.
                                maxStrength--;
                                UpdateInGameMessage(gameTime, "-1", ourHero.obj_position,
                                                Color.DarkGray, 1.0f);
                                ticker = "Your strength has been sapped.";
                                UpdateTicker(gameTime, ticker);
                                displayed = true;
                            }
                            break;
                        // Vampire
                        case "HP":
                            // 1 in 6 chance to take 4 to 10 points from maxHitPoints and current
                            // health together.
                            dam = random.Next(0, 6);
                            if (dam == 0)
                            {
                                int expLoss = random.Next(0, 7) + 4;
                                maxHitPoints -= expLoss;
                                ourHero.obj_health-= expLoss;

                                UpdateInGameMessage(gameTime, "-" + expLoss.ToString(), ourHero.obj_position,
                                                Color.DarkRed, 1.0f);
                                ticker = "You have been drained of " + expLoss.ToString() + " hit points.";
                                UpdateTicker(gameTime, ticker);
                                displayed = true;
                            }
                            break;
                        // Fire Trap
                        case "fire":
                            // Normally a 1 in 6 chance to ignite. A "no_fire" defender rerolls
                            // over 0–9: 1–4 show a resist message, and 0 still ignites, so the
                            // chance becomes 1 in 10.
                            dam = random.Next(0, 6);
                            if (defender.obj_special == "no_fire")
                            {
                                dam = random.Next(0, 10);
                                if ((dam == 1) || (dam == 2) || (dam == 3) || (dam == 4))
                                {
                                    message = "You resisted the fire.";
                                    UpdateTicker(gameTime, message);
                                }
                            }

                            if (dam == 0)
                            {
                                defender.obj_onfire = true;
                                // This message uses defender.obj_name directly, so the blind
                                // substitution does not apply here.
                                ticker = defender.obj_name + " has been set on fire!";
                                UpdateTicker(gameTime, ticker);
                                // The looping fire sound's volume is set from the current option
                                // before each play.
                                playerOnFire.Volume = option.opt_soundVolume;
                                playerOnFire.Play();
                                displayed = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
                // The normal damage path runs only when no special effect fired on this swing.
                if (displayed == false)
                {
                    // The "attacks!" notice shows once per monster, because obj_attacking is set
                    // here; the hero is told apart by comparing names with ourHero.
                    if ((attacker.obj_attacking == false) && (attacker.obj_name != ourHero.obj_name))
                    {
                        attacker.obj_attacking = true;
                        OnScreenMessage.StartMessage(attacker.obj_name + " attacks!", "High");
                    }

                    // Likewise, the first time the hero strikes a given monster, a one-time notice
                    // is shown and the monster is flagged as attacking.
                    if ((defender.obj_name != ourHero.obj_name) && (defender.obj_attacking == false))
                    {
                        defender.obj_attacking = true;
                        OnScreenMessage.StartMessage("You have attacked the " + defender.obj_name + ".", "High");
                    }

                    // Damage is wpn_numberDie rolls of 1 to wpn_damageDie plus wpn_damModifier,
                    // floored at 1 except for "weapon" attackers. Example: 2d6 rolling 1 and 2
                    // with −4 gives −1, which becomes 1.
                    for (int aa = 0; aa < attacker.obj_Weapon.wpn_numberDie; aa++)
                    {
                        theyHit += random.Next(0, attacker.obj_Weapon.wpn_damageDie) + 1;
                    }
                    theyHit += attacker.obj_Weapon.wpn_damModifier;
                    if ((theyHit < 1) && (attacker.obj_special != "weapon"))
                    {
                        theyHit = 1;
                    }
                    // The hit sound plays even for a "weapon" attacker, although its damage is
                    // never applied below.
                    attacker.obj_Weapon.wpn_snd_hit.Play(option.opt_soundVolume, 0, 0);
                    // A "weapon" attacker never reduces health through this path; its only harm is
                    // the weakening in the switch above.
                    if (attacker.obj_special != "weapon")
                    {
                        defender.obj_health = defender.obj_health - theyHit;
                        bool keepAnimate = false;

                        // Display Animate 
                        foreach (Projectile prj in mapProjectile)
                        {
                            if ((keepAnimate == false) && (prj.prj_alive == false))
                            {
                                keepAnimate = true;
                                prj.prj_alive = true;
                                prj.prj_name = "Hit";
                                prj.prj_interval = 150;
                                prj.prj_timer = 0;
                                prj.prj_position = defender.obj_position;
                                prj.prj_sprite = Content.Load<Texture2D>("gameobjects\\hitspot");
                                prj.prj_direction = "";
                                prj.prj_currentframe = 0;
                                prj.prj_frameCount = 1;
                            }
                        }

                        // The floating red "-N" shows the damage just dealt at the defender's
                        // cell.
                        message = "-" + theyHit;
                        UpdateInGameMessage(gameTime, message, defender.obj_position,
                                                Color.Red, 1.0f);
                    }

                    // A disguised defender is revealed by taking damage: a Mimic or Trapper has
                    // its special updated and its sprite swapped.
                    if (defender.obj_special == "No Move")
                    {
                        if (defender.obj_name == "Mimic")
                        {
                            defender.obj_special = "";
                            defender.obj_sprite = Content.Load<Texture2D>("monsters\\mimic");
                        }
                        if (defender.obj_name == "Trapper")
                        {
                            defender.obj_special = "Trapper";
                            defender.obj_sprite = Content.Load<Texture2D>("monsters\\trapper");
                        }
                    }
                    // Any damaging hit wakes a sleeping defender.
                    if (defender.obj_awake == false)
                    {
                        defender.obj_awake = true;
                        message = defenderName + " awakens!";
                        UpdateTicker(gameTime, message);
                    }
                }
                else
                {
                    // When a special effect fired instead of damage, only the one-time "attacks!"
                    // notice is shown.
                    if ((attacker.obj_attacking == false) && (attacker.obj_name != ourHero.obj_name))
                    {
                        attacker.obj_attacking = true;
                        OnScreenMessage.StartMessage(attacker.obj_name + " attacks!", "High");
                    }
                }
                // Monster Death
                if (defender.obj_health <= 0)
                {          
                    // A stoned defender that dies has its stoned flag cleared. If its grid cell
                    // holds 'F', that cell is changed to '8'.
                    if (defender.obj_stoned == true)
                    {
                        defender.obj_stoned = false;
                        
                        // Each award has two branches. In the full game it sets its option flag,
                        // shows a message and saves the options through OptionSave. In demo mode
                        // it only shows a teaser, leaving the flag false so the teaser can appear
                        // again.
                        if ((defender.obj_name == "Troll") && (option.opt_achieve1 == false) && (demoMode == false))
                        {
                            OnScreenMessage.StartMessage("Award Unlocked: \"That's one ugly Statue.\" Rock skin awarded", "High");
                            OnScreenHelp.StartHelpMessage("That's one", "ugly Statue", '¢', true, true);
                            option.opt_achieve1 = true;
                            OptionSave(gameTime, device);
                        }
                        if ((defender.obj_name == "Troll") && (option.opt_achieve1 == false) && (demoMode == true))
                        {
                            OnScreenMessage.StartMessage("Award Unlocked: Awards unlock goodies in the full version.", "High");
                        }

                        if (gameGrid[(int)defender.obj_position.X, (int)defender.obj_position.Y] == 'F')
                        {
                            gameGrid[(int)defender.obj_position.X, (int)defender.obj_position.Y] = '8';
                        }
                    }

                    // Awarded when a defender of obj_type 26 is killed by an attacker whose weapon
                    // has wpn_type 0.
                    if ((defender.obj_type == 26) && (attacker.obj_Weapon.wpn_type == 0) && (option.opt_achieve4 == false) && (demoMode == false))
                    {
                        OnScreenMessage.StartMessage("Award Unlocked: \"Fight like a Man.\" Marble skin awarded", "High");
                        OnScreenHelp.StartHelpMessage("Fight like", "a Man", '¢', true, true);
                        option.opt_achieve4 = true;
                        OptionSave(gameTime, device);
                    }
                    if ((defender.obj_type == 26) && (attacker.obj_Weapon.wpn_type == 0) && (option.opt_achieve4 == false) && (demoMode == true))
                    {
                        OnScreenMessage.StartMessage("Award Unlocked: Awards unlock goodies in the full version.", "High");
                    }
                    
                    // A doppleganger clears its "dopple" special when it transforms, so this award
                    // needs the kill to happen before that.
                    if ((defender.obj_special == "dopple") && (option.opt_achieve3 == false) && (demoMode == false))
                    {
                        OnScreenMessage.StartMessage("Award Unlocked: \"Who do you think you are?\" Snake skin awarded", "High");
                        OnScreenHelp.StartHelpMessage("Who do you", "think you are?", '¢', true, true);
                        option.opt_achieve3 = true;
                        OptionSave(gameTime, device);
                    }
                    if ((defender.obj_special == "dopple") && (option.opt_achieve3 == false) && (demoMode == true))
                    {
                        OnScreenMessage.StartMessage("Award Unlocked: Awards unlock goodies in the full version.", "High");
                    }
                  
                    defender.obj_alive = false;
                    message = defenderName + " has been killed by " + attackerName + ".";
                    UpdateTicker(gameTime, message);

                    // When the hero is the one who died, the score's death note records killer,
                    // dungeon level and gold.
                    if (ourHero.obj_alive == false)
                    {
                        // Substring(0, 1) needs a non-empty attackerName. The article is "an" only
                        // when that first character is an uppercase A, E, I, O or U, so a blinded
                        // defender's "something" yields "a".
                        string special = attackerName.Substring(0, 1);
                        string prefix = "a";
                        Regex search = new Regex("[AEIOU]");
                        if (search.Match(special).Success)
                        {
                            prefix = "an";
                        }
                        
                        lastScore.deathNote = ourHero.obj_name + " was killed by " + prefix + " " + attacker.obj_name + " on level " + level.ToString() + " with " + heroGold + " gold.";
                        lastScore.deathGold = heroGold;
                        lastScore.deathLevel = level;
                    }
                    // monster potion
                    int potion = random.Next(0, 5) + 1;
                    Vector2 endPosition = defender.obj_position;
                    // If the defender's own cell is occupied, a nearby open cell is used; a result
                    // of (0,0) is treated below as no cell found, and nothing drops.
                    if (!IsThisSpotEmpty(gameTime, endPosition, true, false))
                    {
                        endPosition = FindanOpenSpotNearby(defender.obj_position);
                    }

                    if ((potion == 1) && (endPosition != new Vector2(0, 0)))
                    {
                        // Only obj_type 667 has a drop here; every other type falls through and
                        // drops nothing.
                        switch (defender.obj_type)
                        {
                            case 667:
                                int itemID = 0;
                                int itemID2 = 0;
                                // Picks 1 or 2: armour on a 1, weapon on a 2.
                                int itemRand = random.Next(0, 2) + 1;
                                if (itemRand == 1)
                                {
                                    // 999 marks that no free slot was found. The scan keeps
                                    // overwriting itemID2, so the highest-indexed inactive armour
                                    // slot is used.
                                    itemID2 = 999;
                                    for (itemID = 0; itemID < maxItemByType; itemID++)
                                    {
                                        if (mapArmour[itemID].arm_alive == false)
                                        {
                                            itemID2 = itemID;
                                        }
                                    } 
                                    if (itemID2 != 999)
                                    {
                                        mapArmour[itemID2].arm_alive = true;
                                        OnScreenMessage.StartMessage("TaldaBex dropped his armor.", "High");
                                        CreateArmour(gameTime, defender.obj_position, mapArmour[itemID2], 9);
                                    }
                                }
                                else
                                {
                                    // Same sentinel scan over mapWeapon; the last inactive slot is
                                    // chosen.
                                    itemID2 = 999;
                                    for (itemID = 0; itemID < maxItemByType; itemID++)
                                    {
                                        if (mapWeapon[itemID].wpn_alive == false)
                                        {
                                            itemID2 = itemID;
                                        }
                                    }
                                    if (itemID2 != 999)
                                    {
                                        mapWeapon[itemID2].wpn_alive = true;
                                        OnScreenMessage.StartMessage("TaldaBex dropped his sword.", "High");
                                        CreateWeapon(gameTime, endPosition, mapWeapon[itemID2], 25);
                                    }
                                }
                                break;                    
                        }
                    }
                }
                // End Monster Death
            }
            else
            {
                // An ordinary miss: any failed roll other than a natural 1.
                if (weHit != 1)
                {
                    message = attackerName + " missed.";
                    UpdateTicker(gameTime, message);

                    bool keepAnimate = false;

                    // Display Miss 
                    foreach (Projectile prj in mapProjectile)
                    {
                        // The first inactive projectile is reused as a "Miss" marker at the
                        // defender's cell, in the same way as the hit marker.
                        if ((keepAnimate == false) && (prj.prj_alive == false))
                        {
                            keepAnimate = true;
                            prj.prj_alive = true;
                            prj.prj_name = "Miss";
                            prj.prj_position = defender.obj_position;
                            prj.prj_sprite = Content.Load<Texture2D>("gameobjects\\miss_spot");
                            prj.prj_direction = "";
                            prj.prj_interval = 150;
                            prj.prj_timer = 0;
                            prj.prj_frameCount = 1;
                        }
                    }

                    // Even a miss has a 1 in 3 chance to wake a sleeping defender.
                    if ((random.Next(0, 3) == 0) && (defender.obj_awake == false))
                    {
                        defender.obj_awake = true;
                        message = defenderName + " awakens!";
                        UpdateTicker(gameTime, message);
                    }
                }
                else
                {
                    if (weHit == 1)
                    {
                        // A natural 1 that failed the check triggers a second d20. Values 1 to 4
                        // (a 4 in 20 chance) make the attacker take 1 to 4 damage itself.
                        int critMiss = random.Next(0, 20) + 1;
                        if (critMiss < 5)
                        {
                            int critHit = random.Next(0, 4) + 1;
                            Sound.criticalMiss.Play(option.opt_soundVolume, 0, 0);
                            ticker = attackerName + " critically missed and was dealt " + critHit.ToString() + " HP of damage.";
                            UpdateTicker(gameTime, ticker);
                            UpdateInGameMessage(gameTime, "-" + critHit.ToString(), attacker.obj_position,
                                                    Color.Red, 1.0f);
                            attacker.obj_health-= critHit;
                            // The attacker can die from its own critical miss. No awards, loot or
                            // experience are handled for that death here.
                            if (attacker.obj_health <= 0)
                            {
                                attacker.obj_alive = false;
                                message = attackerName + " has been killed.";
                                UpdateTicker(gameTime, message);

                                // If that self-inflicted death was the hero's, the death note
                                // names the mistake instead of a killer.
                                if (ourHero.obj_alive == false)
                                {
                                    lastScore.deathNote = ourHero.obj_name + " was killed by a dumb mistake on level " + level.ToString() + " with " + heroGold + " gold.";
                                    lastScore.deathGold = heroGold;
                                    lastScore.deathLevel = level;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies spell damage of dieNum rolls of 1 to dieSide plus hitBonus, with no hit roll, no
        /// armour and no minimum. Example: 3d4+2 rolling 1, 4, 2 deals 9. It then wakes or reveals
        /// the target and, on a kill other than the hero, grants wand charges, experience and
        /// awards.
        /// </summary>
        private void MagicHit(GameTime gameTime, GameObjectInit enemy, int dieNum, int dieSide, int hitBonus)
        {

            // The target shows as "something" when the hero, not the enemy, is blind.
            string enemyName = enemy.obj_name;
            if (ourHero.obj_blind == true)
            {
                enemyName = "something";
            }
            int magicHit = 0;
            for (int aa = 0; aa < dieNum; aa++)
            {
                magicHit += random.Next(0, dieSide) + 1;
            }
            magicHit += hitBonus;
            enemy.obj_health = enemy.obj_health - magicHit;
            string displayInt;
            // The shared ticker field carries the hit message, sent two lines further down.
            ticker = enemyName + " has been hit for " + magicHit + " .";
            displayInt = "-" + magicHit;
            UpdateInGameMessage(gameTime, displayInt, enemy.obj_position,
                                    Color.Red, 1.0f);
            UpdateTicker(gameTime, ticker);

            // Spell damage always wakes a sleeping target, unlike melee, where a special effect
            // could skip the wake-up.
            if (enemy.obj_awake == false)
            {
                enemy.obj_awake = true;
                ticker = enemyName + " awakens!";
                UpdateTicker(gameTime, ticker);
            }

            // Saying its mimic life rings any bells?
            if (enemy.obj_special == "No Move")
            {
                if (enemy.obj_name == "Mimic")
                {
                    enemy.obj_special = "";
                    enemy.obj_sprite = Content.Load<Texture2D>("monsters\\mimic");
                    enemy.obj_frameCount = 5;
                }
                if (enemy.obj_name == "Trapper")
                {
                    enemy.obj_special = "Trapper";
                    enemy.obj_sprite = Content.Load<Texture2D>("monsters\\trapper");
                    enemy.obj_frameCount = 2;
                }
                if (enemy.obj_name == "Animated Armor")
                {
                    enemy.obj_special = "";
                    enemy.obj_sprite = Content.Load<Texture2D>("monsters\\animated armor");
                    enemy.obj_frameCount = 4;
                }
            }
            // Monster Death
            if (enemy.obj_health <= 0)
            {
                enemy.obj_alive = false;
                ticker = enemyName + " has been killed.";
                UpdateTicker(gameTime, ticker);

                // Rewards apply only when the victim's name differs from ourHero's, so a spell
                // that kills the hero grants nothing.
                if (enemy.obj_name != ourHero.obj_name)
                {
                    // build wand charge for killing a monster
                    foreach (WandInit wnd in invWand)
                    {
                        if ((wnd.wnd_type == 99) && (wnd.wnd_alive == true) && (wnd.wnd_charges < 20))
                        {
                            wnd.wnd_charges += 1;
                        }
                    }
                    // Experience is added to the hero, and a smaller 0.8-scale "Nxp" label is
                    // drawn one row below the corpse.
                    ourHero.obj_experience += enemy.obj_experience;
                    UpdateInGameMessage(gameTime, enemy.obj_experience.ToString() + "xp", 
                                                new Vector2(enemy.obj_position.X, enemy.obj_position.Y + 1), 
                                                        Color.LightGray, 0.8f);
                    // shows total exp on screen with ticker message
                    ticker = "Gained " + enemy.obj_experience.ToString() + " XP.";

                    if ((enemy.obj_special == "dopple") && (option.opt_achieve3 == false) && (demoMode == false))
                    {
                        OnScreenMessage.StartMessage("Award Unlocked: \"Who do you think you are?\" Snake skin awarded", "High");
                        OnScreenHelp.StartHelpMessage("Who do you", "think you are?", '¢', true, true);
                        option.opt_achieve3 = true;
                        OptionSave(gameTime, device);
                    }
            
                    if ((enemy.obj_special == "dopple") && (demoMode == true))
                    {
                        OnScreenMessage.StartMessage("Award Unlocked: Awards unlock goodies in the full version.", "High");
                    }

                    // Kills are recorded per obj_type; types 666 and above are never recorded.
                    if (enemy.obj_type < 666)
                    {
                        killThem[enemy.obj_type] = true;
                    }

                    // This award needs kills of types 1, 18 and 34.
                    if ((killThem[1] == true) && (killThem[18] == true) && (killThem[34] == true)
                            && (option.opt_achieve2 == false) && (demoMode == false))
                    {
                        OnScreenMessage.StartMessage("Award Unlocked: \"It's elemental my dear.\" Lava skin awarded", "High");
                        OnScreenHelp.StartHelpMessage("It's elemental", "my dear.", '¢', true, true);
                        option.opt_achieve2 = true;
                        OptionSave(gameTime, device);
                    }
                    
                    if ((killThem[1] == true) && (killThem[18] == true) && (killThem[34] == true) && (demoMode == true))
                    {
                        OnScreenMessage.StartMessage("Award Unlocked: Awards unlock goodies in the full version.", "High");
                    }

                    // Once earned, the full-roster scan is skipped; otherwise every index from 0
                    // to maxMonsterTypesinWorld − 1 must be marked killed.
                    if (option.opt_achieve6 == false)
                    {
                        bool killEmAll = true;
                        for (int kIA = 0; kIA < maxMonsterTypesinWorld; kIA++)
                        {
                            if (killThem[kIA] == false)
                            {
                                killEmAll = false;
                            }
                        }

                        if ((killEmAll == true) && (option.opt_achieve6 == false) && (demoMode == false))
                        {
                            OnScreenMessage.StartMessage("Award Unlocked: \"Killed'em all...almost\" expansion pack unlocked", "High");
                            OnScreenHelp.StartHelpMessage("Killed'em all...", "almost", '¢', true, true);
                            option.opt_achieve6 = true;
                            OptionSave(gameTime, device);
                        }

                        if ((killEmAll == true) && (demoMode == true))
                        {
                            OnScreenMessage.StartMessage("Award Unlocked: Awards unlock goodies in the full version.", "High");
                        }
                    }
                    UpdateTicker(gameTime, ticker);
                }
               
                

            }
        }
        // Finds a spot in the grid thats empty
        private Vector2 FindanEmptySpot(GameTime gameTime, Vector2 itemLocation, bool monsterSpot)
        {
            bool emptySpot = false;

            // Each pass makes one attempt; the map must have at least one qualifying cell for the
            // loop to finish.
            while (emptySpot == false)
            {
                // The incoming itemLocation is discarded; only the returned value matters.
                itemLocation = new Vector2(0, 0);
                // Rerolls until the cell holds 'F', 'H' or a digit '0' to '8'. random.Next's upper
                // bound is exclusive, so X ranges over 2 to 48 and Y over 2 to 28.
                while ((gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != 'F') && (gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != 'H')
                        && ((gameGrid[(int)itemLocation.X, (int)itemLocation.Y] < '0') || (gameGrid[(int)itemLocation.X, (int)itemLocation.Y] > '8')))
                {
                    itemLocation = new Vector2(random.Next(2, 49), random.Next(2, 29));
                }
                bool boolstair = true;
                // A cell holding 'H' is accepted only when monsterSpot is true.
                if ((gameGrid[(int)itemLocation.X, (int)itemLocation.Y] == 'H') && (monsterSpot == false))
                {
                    boolstair = false; // can not build object on stair
                }

                // Each collection is compared by exact position against every entry, regardless of
                // alive flags, and any match rejects the cell.
                bool boolmonsters = true;
                foreach (GameObjectInit monstera in monsters)
                {
                    if (monstera.obj_position == itemLocation)
                    {
                        boolmonsters = false; // not on monsters
                    }
                }
                bool boolpotion = true;
                foreach (PotionInit potiona in mapPotion)
                {
                    if (potiona.ptn_position == itemLocation)
                    {
                        boolpotion = false; // not on potions
                    }
                }
                bool boolscroll = true;
                foreach (ScrollInit scrolla in mapScroll)
                {
                    if (scrolla.scr_position == itemLocation)
                    {
                        boolscroll = false; // not on scrolls
                    }
                }
                bool boolweapon = true;
                foreach (WeaponInit weapona in mapWeapon)
                {
                    if (weapona.wpn_position == itemLocation)
                    {
                        boolweapon = false; // not on weapons
                    }
                }
                bool boolarmour = true;
                foreach (ArmourInit armoura in mapArmour)
                {
                    if (armoura.arm_position == itemLocation)
                    {
                        boolarmour = false; // not on armour
                    }
                }
                bool boolring = true;
                foreach (RingInit ringa in mapRing)
                {
                    if (ringa.rng_position == itemLocation)
                    {
                        boolring = false; // not on rings
                    }
                }
                bool boolwand = true;
                foreach (WandInit wanda in mapWand)
                {
                    if (wanda.wnd_position == itemLocation)
                    {
                        boolwand = false; // not on wands
                    }
                }
                bool boolchest = true;
                foreach (ChestInit chesta in mapChest)
                {
                    if (chesta.chest_position == itemLocation)
                    {
                        boolchest = false; // not on chests
                    }
                }

                // The hero's cell is always rejected.
                bool boolhero = true;
                if (ourHero.obj_position == itemLocation)
                {
                    boolhero = false; // not on hero
                }
            
                // The nested checks amount to requiring every flag to be true before the attempt
                // counts as an empty spot.
                if (boolhero == true)
                {
                    if (boolarmour == true)
                    {
                        if (boolweapon == true)
                        {
                            if (boolpotion == true)
                            {
                                if (boolscroll == true)
                                {
                                    if (boolmonsters == true)
                                    {
                                        if (boolring == true)
                                        {
                                            if (boolwand == true)
                                            {
                                                if (boolchest == true)
                                                {
                                                    if (boolstair == true)
                                                    {
                                                        emptySpot = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The returned cell has passed every check on the final attempt.
            return itemLocation;
        }
        // end functions
    }
}
