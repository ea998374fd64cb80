/*
 * Resolves weapon attacks, magic hits and map placement as static members that work on shared
 * static state: the hero, the monster list, the item arrays, gameGrid and the shared random
 * generator. BattleMath rolls a d20 against strength and armour. On a hit it either applies the
 * attacker's special effect or rolls weapon damage, then handles the defender's death, the death
 * note and any loot. On a miss it shows a marker and may punish a natural 1. MagicHit applies dice
 * damage with no hit roll and grants experience on a kill. The three placement helpers search
 * gameGrid and the object lists for free cells, and BattleMath uses IsThisSpotEmpty and
 * FindanOpenSpotNearby to drop loot beside a corpse.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace TaldaBex
{
public partial class Deeper : Game
{ 

#region Battle Methods

    /// <summary>
    /// Resolves one attack of attacker on defender and writes every outcome straight into the two
    /// objects and shared game state; it returns nothing. The steps run in order: roll, hit test,
    /// then special effect or weapon damage, then reveal and wake-up, then death with loot, or else
    /// the miss path. Either object may be the hero or a monster. The "weapon", "armour", "mover",
    /// "weak", "sap" and "HP" specials always act on ourHero rather than on defender.
    /// </summary>
    public static void BattleMath(GameTime gameTime, GameObjectInit attacker, GameObjectInit defender)
    {
        // combatValue holds the d20 roll, damage adds up dice and is reused for drain amounts, and
        // effectChance is reused by every random check below.
        int combatValue = 0;
        int damage = 0;
        int effectChance = 0;
        String combatAlert;
        String defenderName = defender.obj_name;
        String attackerName = attacker.obj_name;
        // Set only by a special effect that actually lands. When it is true, ordinary weapon
        // damage is skipped for this hit.
        bool isMessageSent = false;

        // A blind attacker cannot see its target, so messages call the defender "something". A
        // blind defender likewise sees only "something" attacking it.
        if(attacker.obj_blind){
            defenderName = "something";
        }
        if(defender.obj_blind){
            attackerName = "something";
        }

        // Next(0, 20) returns 0 to 19, so the roll is 1 to 20.
        combatValue = random.Next(0, 20) + 1;

        //reset attacker now they have attacked once
        if (attacker.obj_special == "No Move" || attacker.obj_special == "dopple")
        {
            // Attackers flagged "No Move" or "dopple" always strike with a forced 20, which passes
            // the hit test regardless of stats. A Mimic or Trapper also drops its disguise here
            // and gets its normal sprite and frame count. Mimic clears its special and Trapper's
            // becomes "Trapper", so this runs only on their first attack. A "dopple" attacker
            // keeps its flag, so the switch below still reaches its case.
            combatValue = 20;
            if (attacker.obj_name == "Mimic")
            {
                attacker.obj_special = "";
                attacker.obj_sprite = content.Load<Texture2D>("monsters\\mimic");
                attacker.obj_frameCount = 5;
            }
            if (attacker.obj_name == "Trapper")
            {
                attacker.obj_special = "Trapper";
                attacker.obj_sprite = content.Load<Texture2D>("monsters\\trapper");
                attacker.obj_frameCount = 2;
            }
        }

        // A hit needs the roll plus attacker strength and weapon hit modifier, minus defender
        // strength, armour base and armour modifier, to exceed 10; a roll of 20 always hits.
        // Example: roll 12 with strength 3 and hit +1 gives 16, and against strength 2, base 2 and
        // modifier 0 that leaves 12, which is more than 10 and hits. A roll of 1 still hits if the
        // total exceeds 10.
        if (combatValue + (attacker.obj_strength + attacker.obj_Weapon.wpn_hitModifier) - defender.obj_strength - defender.obj_Armour.arm_basemod - defender.obj_Armour.arm_modifier > 10 || (combatValue == 20 && combatValue != 1))
        {
            // Special effects are skipped against a stoned defender, but the weapon damage below
            // still applies to it.
            if (!defender.obj_stoned)
            {

#region Special Hit checks



                // Each case rolls its own chance and sets isMessageSent only when the effect
                // lands, so a landed effect replaces this hit's weapon damage. A special with no
                // case here leaves the hit ordinary.
                switch (attacker.obj_special)
                {
                    case "dopple":

                        // The doppleganger's first hit switches it to the "summon" behaviour with
                        // a fresh animation, and it copies the hero's armour type and name onto
                        // its own armour. isMessageSent stays false, so this hit still deals
                        // normal weapon damage.
                        attacker.obj_behavior = "summon";
                        attacker.obj_special = "";
                        attacker.obj_currentframe = 0;
                        attacker.obj_timer = 0;
                        Sound.doppleTrain.Play(option.opt_soundVolume, 0, 0);
                        attacker.obj_sprite = content.Load<Texture2D>("monsters\\Doppleganger to CynoMex");
                        attacker.obj_Armour.arm_type = ourHero.obj_Armour.arm_type;
                        attacker.obj_Armour.arm_name = ourHero.obj_Armour.arm_name;

                        break;
                    case "freeze":

                        // Freeze lands on 0 out of 0..2, a 1 in 3 chance.
                        effectChance = random.Next(0, 3);

                        // A "no_freeze" defender rerolls 0..9. A 0 still freezes (1 in 10), 1 to 7
                        // show a resist message, and 8 or 9 fail silently. The resist message does
                        // not set isMessageSent, so weapon damage still follows.
                        if(defender.obj_special == "no_freeze"){
                            effectChance = random.Next(0, 10);

                            if(effectChance >=1 && effectChance <=7){
                                combatAlert = "You resisted the " + attacker.obj_name + "'s ice attack.";
                                HUD.OnScreenMessage.StartMessage(combatAlert, "High");
                                UpdateTicker(gameTime, combatAlert);
                            }
                        }

                        if (effectChance == 0)
                        {
                            defender.obj_frozen = true;
                            combatAlert = attackerName + " froze " + defenderName + ".";
                            UpdateTicker(gameTime, combatAlert);
                            Sound.freeze.Play(option.opt_soundVolume,0,0);

                            isMessageSent = true;
                        }
                        break;

                    case "stone":

                        // Stone lands on 0 out of 0..7, a 1 in 8 chance.
                        effectChance = random.Next(0, 8);

                        if (effectChance == 0)
                        {
                            defender.obj_stoned = true;
                            combatAlert = attackerName + " turned " + defenderName + " to stone.";
                            UpdateTicker(gameTime, combatAlert);

                            isMessageSent = true;
                        }

                        break;

                    case "poison":
                        // Poison lands 1 in 3. A "no_poison" defender rerolls 0..9: a 0 still
                        // poisons, 1 to 4 show a resist message, and 5 to 9 fail silently.
                        effectChance = random.Next(0, 3);

                        if(defender.obj_special == "no_poison"){
                            effectChance = random.Next(0, 10);

                            if(effectChance == 1 || effectChance == 2 || effectChance == 3 || effectChance == 4){
                                combatAlert = "You resisted the " + attacker.obj_name + "'s poison.";
                                HUD.OnScreenMessage.StartMessage(combatAlert, "High");
                                UpdateTicker(gameTime, combatAlert);
                            }
                        }

                        if (effectChance == 0)
                        {
                            defender.obj_poisoned = true;
                            combatAlert = attackerName + " poisoned " + defenderName + ".";
                            UpdateTicker(gameTime, combatAlert);

                            isMessageSent = true;
                        }

                        break;

                    case "swarm":

                        // Swarm lands 1 in 3. It blinds the defender and moves the attacker onto
                        // the defender's cell. It plays the weapon's hit sound itself, because the
                        // normal damage path that plays it is skipped.
                        effectChance = random.Next(0, 3);

                        if (effectChance == 0)
                        {
                            defender.obj_blind = true;
                            attacker.obj_position = defender.obj_position;
                            combatAlert = defenderName + " is being blinded by the swarm!";
                            HUD.OnScreenMessage.StartMessage(combatAlert, "High");
                            UpdateTicker(gameTime, combatAlert);

                            isMessageSent = true;

                            attacker.obj_Weapon.wpn_snd_hit.Play(option.opt_soundVolume, 0, 0);

                        }

                        break;

                    case "sleep":

                        // Sleep only works on an awake defender whose obj_type is not in this
                        // exclusion list; for the listed types the case does nothing. Otherwise it
                        // lands 1 in 4.
                        if (defender.obj_awake && defender.obj_type != 1 && defender.obj_type != 3 && defender.obj_type != 4 && defender.obj_type != 11 && defender.obj_type != 12 && defender.obj_type != 14 && defender.obj_type != 16 && defender.obj_type != 18 && defender.obj_type != 19 && defender.obj_type != 20 && defender.obj_type != 21 && defender.obj_type != 23 && defender.obj_type != 24 && defender.obj_type != 27 && defender.obj_type != 30 && defender.obj_type != 31 && defender.obj_type != 32 && defender.obj_type != 33 && defender.obj_type != 34 && defender.obj_type != 36 && defender.obj_type != 40 && defender.obj_type != 666 && defender.obj_type != 667 && defender.obj_type != 668)
                        {

                            effectChance = random.Next(0, 4);

                            if (effectChance == 0)
                            {
                                defender.obj_awake = false;
                                combatAlert = defenderName + " was put to sleep.";
                                UpdateTicker(gameTime, combatAlert);

                                isMessageSent = true;
                            }
                        }

                        break;

                    case "confuse":

                        // Confuse lands on 0 out of 0..2, a 1 in 3 chance.
                        effectChance = random.Next(0, 3);

                        if (effectChance == 0)
                        {
                            defender.obj_confused = true;
                            combatAlert = defenderName + " was confused.";
                            UpdateTicker(gameTime, combatAlert);

                            isMessageSent = true;
                        }

                        break;

                    case "weapon":

                        // Weapon wear lands 1 in 3. It always targets the hero's held weapon, and
                        // only when one is held and its wpn_ammoName is "none".
                        effectChance = random.Next(0, 3);

                        if (effectChance == 0)
                        {
                            if (ourHero.obj_weaponHeld != 0 && ourHero.obj_Weapon.wpn_ammoName == "none")
                            {
                                // The larger modifier is lowered: the damage modifier if it
                                // exceeds the hit modifier, otherwise the hit modifier. Each is
                                // lowered only while above -4, so this path cannot push either
                                // below -4. Example: damage +2 and hit +1 drops damage to +1; on
                                // the next wear they are equal, so hit drops to 0.
                                if (ourHero.obj_Weapon.wpn_damModifier > ourHero.obj_Weapon.wpn_hitModifier && ourHero.obj_Weapon.wpn_damModifier > -4)
                                {
                                    ourHero.obj_Weapon.wpn_damModifier -= 1;

                                    // Every equipped entry in invWeapon gets the same -1, keeping
                                    // the inventory copy in step with ourHero.obj_Weapon.
                                    foreach (WeaponInit item in invWeapon)
                                    {
                                        if (item.wpn_equiped)
                                            item.wpn_damModifier -= 1;
                                    }

                                    isMessageSent = true;

                                    // The floating "-1" is blue for lost damage and green, in the
                                    // branch below, for lost accuracy.
                                    UpdateInGameMessage(gameTime, "-1", ourHero.obj_position, Color.Blue, 1);
                                    ticker = "Your " + ourHero.obj_Weapon.wpn_name + " has been weakened.";

                                    UpdateTicker(gameTime, ticker);
                                }
                                else
                                {
                                    if (ourHero.obj_Weapon.wpn_hitModifier > -4)
                                    {
                                        ourHero.obj_Weapon.wpn_hitModifier -= 1;

                                        foreach (WeaponInit item in invWeapon)
                                        {
                                            if (item.wpn_equiped)
                                                item.wpn_hitModifier -= 1;
                                        }

                                        isMessageSent = true;

                                        UpdateInGameMessage(gameTime, "-1", ourHero.obj_position, Color.Green, 1);
                                        ticker = "Your " + ourHero.obj_Weapon.wpn_name + " has been weakened.";

                                        UpdateTicker(gameTime, ticker);
                                    }
                                }
                            }
                        }

                        break;

                    case "armour":

                        // Armour wear lands 1 in 6, and only when the hero wears armour whose
                        // modifier is above -4, so this path bottoms out at -4.
                        effectChance = random.Next(0, 6);

                        if (effectChance == 0)
                        {
                            if (ourHero.obj_armourWorn != 0 && ourHero.obj_Armour.arm_modifier > -4)
                            {
                                ourHero.obj_Armour.arm_modifier -= 1;
                                // invArmour[0] is lowered as well, keeping that inventory slot in
                                // step with the worn armour.
                                invArmour[0].arm_modifier -= 1;

                                isMessageSent = true;

                                UpdateInGameMessage(gameTime, "-1", ourHero.obj_position, Color.LightBlue, 1);
                                ticker = "Your " + ourHero.obj_Armour.arm_name + " has been weakened.";

                                UpdateTicker(gameTime, ticker);
                            }
                        }

                        break;

                    case "mover":

                        // Level drain lands 1 in 6, but only for an attacker named "Ghost" while
                        // heroLevel is above 1. Other "mover" attackers get no effect from this
                        // case.
                        effectChance = random.Next(0, 6);

                        if (effectChance == 0)
                        {
                            if (attacker.obj_name == "Ghost" && heroLevel > 1)
                            {
                                // Next(0, 7) + 4 gives 4 to 10. That amount comes off both maximum
                                // and current health, along with one level from obj_level.
                                damage = random.Next(0, 7);
                                damage += 4;

                                ourHero.obj_level -= 1;
                                ourHero.obj_maxhealth = ourHero.obj_maxhealth - damage;
                                ourHero.obj_health = ourHero.obj_health - damage;
                                ticker = "You have been drained a level!";

                                UpdateTicker(gameTime, ticker);
                                UpdateInGameMessage(gameTime, "-1", ourHero.obj_position, Color.Orange, 1);

                                isMessageSent = true;
                            }
                        }

                        break;

                    case "weak":

                        // Weaken lands 1 in 6 and lowers only current strength.
                        effectChance = random.Next(0, 6);

                        if (effectChance == 0)
                        {
                            ourHero.obj_strength -= 1;

                            UpdateInGameMessage(gameTime, "-1", ourHero.obj_position, Color.Gray, 1);
                            ticker = "You have been weakened.";

                            UpdateTicker(gameTime, ticker);

                            isMessageSent = true;
                        }

                        break;

                    case "sap":

                        // Sap lands 1 in 6 and lowers maxStrength together with current strength,
                        // unlike "weak", which touches only current strength.
                        effectChance = random.Next(0, 6);

                        if (effectChance == 0)
                        {
                            ourHero.obj_strength -= 1;
                            maxStrength -= 1;

                            UpdateInGameMessage(gameTime, "-1", ourHero.obj_position, Color.DarkGray, 1);
                            ticker = "Your strength has been sapped.";

                            UpdateTicker(gameTime, ticker);

                            isMessageSent = true;
                        }

                        break;

                    case "HP":

                        // HP drain lands 1 in 6 and removes 4 to 10 points from both maxHitPoints
                        // and current health. The floating text shows the exact amount.
                        effectChance = random.Next(0, 6);

                        if (effectChance == 0)
                        {
                            damage = random.Next(0, 7);
                            damage += 4;
                            maxHitPoints -= damage;
                            ourHero.obj_health = ourHero.obj_health - damage;

                            UpdateInGameMessage(gameTime, "-" + damage.ToString(), ourHero.obj_position, Color.DarkRed, 1);
                            ticker = "You have been drained of " + damage.ToString() + " hit points.";

                            UpdateTicker(gameTime, ticker);

                            isMessageSent = true;
                        }

                        break;

                    case "fire":

                        // Fire lands 1 in 6. A "no_fire" defender rerolls 0..9: a 0 still ignites,
                        // 1 to 4 show a resist message, and 5 to 9 fail silently.
                        effectChance = random.Next(0, 6);

                        if (defender.obj_special == "no_fire")
                        {
                            effectChance = random.Next(0, 10);

                            if (effectChance == 1 || effectChance == 2 || effectChance == 3 || effectChance == 4)
                            {
                                combatAlert = "You resisted the fire.";
                                HUD.OnScreenMessage.StartMessage(combatAlert, "High");
                                UpdateTicker(gameTime, combatAlert);
                            }
                        }

                        if (effectChance == 0)
                        {
                            defender.obj_onfire = true;
                            // This message uses the defender's real name, not defenderName, so it
                            // shows even when the attacker is blind.
                            ticker = defender.obj_name + " has been set on fire!";
                            UpdateTicker(gameTime, ticker);
                            // The volume is set on playerOnFire before each play so the current
                            // sound option applies.
                            playerOnFire.Volume = option.opt_soundVolume;
                            playerOnFire.Play();

                            isMessageSent = true;
                        }
                        break;
                }


#endregion

            }

                // Weapon damage runs only when no special effect landed. This includes every hit
                // on a stoned defender, since the switch is skipped and isMessageSent stays false.
                if (!isMessageSent)
                {


                        // Hero identity is decided by comparing names with ourHero.obj_name. The
                        // first time a monster strikes, or is struck, its obj_attacking flag is
                        // set and a one-time on-screen message is shown.
                        if (!attacker.obj_attacking && attacker.obj_name != ourHero.obj_name)
                        {
                            attacker.obj_attacking = true;
                            HUD.OnScreenMessage.StartMessage(attacker.obj_name + " attacks!", "High");
                        }

                        if (defender.obj_name != ourHero.obj_name && !defender.obj_attacking)
                        {
                            defender.obj_attacking = true;
                            HUD.OnScreenMessage.StartMessage("You have attacked the " + defender.obj_name + ".", "High");
                        }
                    // Damage is wpn_numberDie rolls of 1 to wpn_damageDie, plus wpn_damModifier.
                    // Example: two six-sided dice rolling 3 and 5 with modifier -1 give 7. With
                    // zero dice, only the modifier remains.
                    for (int count = 0; count < attacker.obj_Weapon.wpn_numberDie; count++)
                    {
                        damage += random.Next(0, attacker.obj_Weapon.wpn_damageDie) + 1;
                    }

                    damage += attacker.obj_Weapon.wpn_damModifier;

                    // Ordinary hits deal at least 1. An attacker with the "weapon" special is not
                    // floored, and below it deals no health damage at all, only the hit sound.
                    if (damage < 1 && attacker.obj_special != "weapon")
                        damage = 1;

                    attacker.obj_Weapon.wpn_snd_hit.Play(option.opt_soundVolume, 0, 0);

                    if (attacker.obj_special != "weapon")
                    {
                        defender.obj_health = defender.obj_health - damage;

                        bool isMessageSetup = false;
                        // The first projectile slot that is not alive is reused as a short "Hit"
                        // marker on the defender. isMessageSetup stops later free slots being
                        // taken, and if no slot is free no marker appears.
                        foreach (Projectile projectile in mapProjectile)
                        {
                            if (!isMessageSetup)
                            {
                                if (!projectile.prj_alive)
                                {
                                    isMessageSetup = true;
                                    projectile.prj_alive = true;
                                    projectile.prj_name = "Hit";
                                    projectile.prj_interval = 150;
                                    projectile.prj_timer = 0;
                                    projectile.prj_position = defender.obj_position;
                                    projectile.prj_sprite = content.Load<Texture2D>("gameobjects\\hitspot");
                                    projectile.prj_direction = "";
                                    projectile.prj_currentframe = 0;
                                    projectile.prj_frameCount = 1;
                                }
                            }
                        }

                        combatAlert = "-" + damage;

                        UpdateInGameMessage(gameTime, combatAlert, defender.obj_position, Color.Red, 1);
                    }




                    // A hit reveals a disguised "No Move" defender. A Lich simply loses the flag,
                    // while Mimic and Trapper return to their normal sprites as they do when
                    // attacking.
                    if (defender.obj_special == "No Move")
                    {
                        if (defender.obj_name == "Lich")
                        {
                            defender.obj_special = "";
                        }
                        if (defender.obj_name == "Mimic")
                        {
                            defender.obj_special = "";
                            defender.obj_sprite = content.Load<Texture2D>("monsters\\mimic");
                            defender.obj_frameCount = 5;
                        }
                        if (defender.obj_name == "Trapper")
                        {
                            defender.obj_special = "Trapper";
                            defender.obj_sprite = content.Load<Texture2D>("monsters\\trapper");
                            defender.obj_frameCount = 2;
                        }
                    }

                    // Taking weapon damage wakes a sleeping defender. A hit that just put it to
                    // sleep never reaches here, because isMessageSent skips this block.
                    if (!defender.obj_awake)
                    {
                        defender.obj_awake = true;
                        combatAlert = defenderName + " awakens!";
                        UpdateTicker(gameTime, combatAlert);
                    }
                }
                else
                {
                    // When a special effect landed, only the attacker's first-attack announcement
                    // is made.
                    if (!attacker.obj_attacking && attacker.obj_name != ourHero.obj_name)
                    {
                        attacker.obj_attacking = true;
                        HUD.OnScreenMessage.StartMessage(attacker.obj_name + " attacks!", "High");
                    }
                }

                // Death is checked on every hit, whether the blow was a special effect or weapon
                // damage.
                if (defender.obj_health <= 0)
                {
                    // A stoned corpse loses its stone flag, and if its gameGrid cell holds 'F' the
                    // cell is changed to '8'.
                    if (defender.obj_stoned)
                    {
                        defender.obj_stoned = false;
                        if (gameGrid[(int)defender.obj_position.X, (int)defender.obj_position.Y] == 'F')
                        {
                            gameGrid[(int)defender.obj_position.X, (int)defender.obj_position.Y] = '8';
                        }
                    }

                    defender.obj_alive = false;
                    combatAlert = defenderName + " has been killed by " + attackerName + ".";
                    UpdateTicker(gameTime, combatAlert);

                    // If the hero is now dead, lastScore records the cause, gold and level. "an"
                    // is chosen when attackerName starts with an uppercase vowel. attackerName
                    // reads "something" when the hero is blind, so the article then follows that
                    // word, while the note itself prints the attacker's real name.
                    if (!ourHero.obj_alive)
                    {
                        String usethis = attackerName.Substring(0, 1);
                        String useor = "a";
                        if (usethis == "A" || usethis == "E" || usethis == "I" || usethis == "O" || usethis == "U")
                        {
                            useor = "an";
                        }

                        lastScore.deathNote = ourHero.obj_name + " was killed by " + useor + " " + attacker.obj_name + " on level " + level + " with " + heroGold + " gold.";
                        lastScore.deathGold = heroGold;
                        lastScore.deathLevel = level;
                    }

                    // Next(0, 5) + 1 gives 1 to 5, and only 1 drops loot, a 20% chance. Type 667
                    // drops every time.
                    effectChance = random.Next(0, 5) + 1; //20% chance you get an item from a monster.
                    Vector2 itemLocation = defender.obj_position;

#region Place Item Chests
                    // The corpse's own cell is used if no item lies there; creatures are ignored,
                    // so neither the dead defender nor the hero blocks it. Otherwise a nearby free
                    // cell is sought, and (0,0) from that search means nothing is dropped.
                    if (!IsThisSpotEmpty(gameTime, itemLocation, true, false))
                    {
                        itemLocation = FindanOpenSpotNearby(defender.obj_position);
                    }
                    if ((effectChance == 1 || defender.obj_type == 667) && itemLocation != new Vector2(0, 0))
                    {
                        // Only type 667 has a drop case, so other types place nothing even on a
                        // successful roll.
                        switch (defender.obj_type)
                        {
                            //Doppleganger...Drops you're sword if killed.
                            case 667:
                                // 999 means no free slot was found. The loop does not stop at the
                                // first dead entry, so dopID ends as the highest-index dead weapon
                                // below maxItemByType. That slot is revived and passed to
                                // CreateWeapon at the chosen cell.
                                int dopID = 999;

                                for (int count = 0; count < maxItemByType; count++)
                                {
                                    if (!mapWeapon[count].wpn_alive)
                                    {
                                        dopID = count;
                                    }
                                }

                                if (dopID != 999)
                                {
                                    mapWeapon[dopID].wpn_alive = true;
                                    HUD.OnScreenMessage.StartMessage("The Doppleganger dropped your sword.", "High");
                                    CreateWeapon(gameTime, itemLocation, mapWeapon[dopID], 17);
                                }
                                break;
                        }
                    }
#endregion

                }
        }
        else
        {
            // An ordinary miss (any roll except 1) posts a "Miss" marker, reusing the first free
            // projectile slot as the hit marker does.
            if (combatValue != 1)
            {
                combatAlert = attackerName + " missed.";
                UpdateTicker(gameTime, combatAlert);

                bool isMessageSetup = false;
                foreach (Projectile projectile in mapProjectile)
                {
                    if (!isMessageSetup)
                    {
                        if (!projectile.prj_alive)
                        {
                            isMessageSetup = true;
                            projectile.prj_alive = true;
                            projectile.prj_name = "Miss";
                            projectile.prj_position = defender.obj_position;
                            projectile.prj_sprite = content.Load<Texture2D>("gameobjects\\miss_spot");
                            projectile.prj_direction = "";
                            projectile.prj_interval = 150;
                            projectile.prj_timer = 0;
                            projectile.prj_frameCount = 1;
                        }
                    }
                }

                // A miss still has a 1 in 3 chance to wake a sleeping defender.
                effectChance = random.Next(0, 3);

                if (effectChance == 0)
                {
                    if (!defender.obj_awake)
                    {
                        defender.obj_awake = true;
                        combatAlert = defenderName + " awakens!";
                        UpdateTicker(gameTime, combatAlert);
                    }
                }
            }
            else if (combatValue == 1)
            {
                // A natural 1 that also failed the hit test rolls a second d20. Values 1 to 4 are
                // below 5, a 20% chance of a critical miss.
                int extracheck = random.Next(0, 20) + 1;

                if (extracheck < 5)
                {
                    // The attacker takes 1 to 4 damage from its own blunder and may die. If that
                    // leaves the hero dead, the death note blames a mistake rather than a monster.
                    int critDamage = random.Next(0, 4) + 1;

                    Sound.criticalMiss.Play(option.opt_soundVolume, 0, 0);

                    ticker = attackerName + " critically missed and was dealt " + critDamage.ToString() + " HP of damage.";
                    UpdateTicker(gameTime, ticker);
                    UpdateInGameMessage(gameTime, "-" + critDamage.ToString(), attacker.obj_position, Color.Red, 1);
                    attacker.obj_health -= critDamage;

                    if (attacker.obj_health <= 0)
                    {
                        attacker.obj_alive = false;
                        combatAlert = attackerName + " has been killed.";
                        UpdateTicker(gameTime, combatAlert);

                        if (!ourHero.obj_alive)
                        {
                            lastScore.deathNote = ourHero.obj_name + " was killed by a dumb mistake on level " + level + " with " + heroGold + " gold.";
                            lastScore.deathGold = heroGold;
                            lastScore.deathLevel = level;
                        }
                    }
                }
            }
        }
    }

       /// <summary>
       /// Applies a magic hit to enemy with no hit roll. Damage is dieNum rolls of 1 to dieSide
       /// plus hitBonus, with no minimum, so a negative hitBonus can bring the total to zero or
       /// below. Example: three four-sided dice rolling 2, 4 and 1 with hitBonus 2 deal 9. It then
       /// wakes the enemy, reveals a "No Move" disguise, and on a kill adds the enemy's
       /// obj_experience to the hero unless the enemy is the hero. Unlike BattleMath, it shows no
       /// hit marker and places no loot.
       /// </summary>
       public static void MagicHit(GameTime gameTime, GameObjectInit enemy, int dieNum, int dieSide, int hitBonus)
    {
        String combat;
        String enemyName = enemy.obj_name;
        int damage = 0;

        // Only the hero's blindness matters here; while blind, the hero's messages call the enemy
        // "something".
        if (ourHero.obj_blind)
        {
            enemyName = "something";
        }

        for (int count = 0; count < dieNum; count++)
        {
            damage += random.Next(0, dieSide) + 1;
        }


        damage += hitBonus;


        enemy.obj_health -= damage;

        ticker = enemyName + " has been hit for " + damage + " .";

        combat = "-" + damage;

        UpdateInGameMessage(gameTime, combat, enemy.obj_position, Color.Red, 1);
        UpdateTicker(gameTime, ticker);

        if (!enemy.obj_awake)
        {
            enemy.obj_awake = true;
            ticker = enemyName + " awakens!";
            UpdateTicker(gameTime, ticker);
        }

        if (enemy.obj_special == "No Move")
        {
            if (enemy.obj_name == "Mimic")
            {
                enemy.obj_special = "";
                enemy.obj_sprite = content.Load<Texture2D>("monsters\\mimic");
                enemy.obj_frameCount = 5;
            }
            if (enemy.obj_name == "Trapper")
            {
                enemy.obj_special = "Trapper";
                enemy.obj_sprite = content.Load<Texture2D>("monsters\\trapper");
                enemy.obj_frameCount = 2;
            }
            if (enemy.obj_name == "Lich")
            {
                enemy.obj_special = "";
            }
        }

        if (enemy.obj_health <= 0)
        {
            enemy.obj_alive = false;
            ticker = enemyName + " has been killed.";
            UpdateTicker(gameTime, ticker);

            if (enemy.obj_name != ourHero.obj_name)
            {
                ourHero.obj_experience += enemy.obj_experience;

                // The XP text floats one row below the enemy at 0.8 scale.
                UpdateInGameMessage(gameTime, enemy.obj_experience.ToString() + "xp", new Vector2(enemy.obj_position.X, enemy.obj_position.Y + 1), Color.LightGray, .8f);

                ticker = "Gained " + enemy.obj_experience.ToString() + " XP.";
                UpdateTicker(gameTime, ticker);
            }
        }
    }

#endregion

#region In Game Random Map Position Methods

    /// <summary>
    /// Locates a completely empty map spot. This is for placing static objects, so they can't be on top of more movable pieces (hero, monsters)
    /// </summary>
    /// <param name="itemLocation"></param>
    /// <returns></returns>
    public static Vector2 FindanEmptySpot(GameTime gameTime, Vector2 itemLocation, bool monsterSpot)
    {
        // Keeps looping until a cell passes every check, with no limit on tries. The incoming
        // itemLocation is discarded. Unlike FindanOpenSpotNearby, objects block a cell whether
        // alive or not, and 'H' cells are refused unless monsterSpot is true.
        bool isValid = false;

        while (!isValid)
        {
            // Each round restarts at (0,0). A random cell is drawn only while the current cell is
            // not 'F', 'H' or a digit '0' to '8', so (0,0) is kept if its own cell qualifies.
            itemLocation = new Vector2(0, 0);
            //X and Y can be random with ranges.
            while (gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != 'F' && gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != 'H' && (gameGrid[(int)itemLocation.X, (int)itemLocation.Y] < '0' || gameGrid[(int)itemLocation.X, (int)itemLocation.Y] > '8'))
            {
                // Next's upper bounds are exclusive, so X falls in 2..48 and Y in 2..28.
                itemLocation = new Vector2(random.Next(2, 49), random.Next(2, 29));
            }

            bool isDoorFree = true;

            if (gameGrid[(int)itemLocation.X, (int)itemLocation.Y] == 'H' && !monsterSpot)
            {
                isDoorFree = false;
            }


            // Positions are compared exactly, and any object whose position equals the cell blocks
            // it, alive or not.
            bool checkGood = true;

            //Check for anything else in the way!
            foreach (GameObjectInit monster in monsters)
            {
                if (monster.obj_position == itemLocation)
                {
                    checkGood = false;
                }
            }
            bool checkGood2 = true;

            foreach (PotionInit potion in mapPotion)
            {
                if (potion.ptn_position == itemLocation)
                {
                    checkGood2 = false;
                }
            }

            bool checkGood3 = true;

            foreach (ScrollInit scroll in mapScroll)
            {
                if (scroll.scr_position == itemLocation)
                {
                    checkGood3 = false;
                }
            }

            bool checkGood4 = true;

            foreach (WeaponInit weapon in mapWeapon)
            {
                if (weapon.wpn_position == itemLocation)
                {
                    checkGood4 = false;
                }
            }

            bool checkGood5 = true;

            foreach (ArmourInit armour in mapArmour)
            {
                if (armour.arm_position == itemLocation)
                {
                    checkGood5 = false;
                }
            }

            bool checkGood6 = true;

            foreach (RingInit ring in mapRing)
            {
                if (ring.rng_position == itemLocation)
                {
                    checkGood6 = false;
                }
            }

            bool checkGood7 = true;

            foreach (WandInit wand in mapWand)
            {
                if (wand.wnd_position == itemLocation)
                {
                    checkGood7 = false;
                }
            }

            bool checkGood8 = true;

            foreach (ChestInit chest in mapChest)
            {
                if (chest.chest_position == itemLocation)
                {
                    checkGood8 = false;
                }
            }

            bool checkGood9 = true;

            // The hero's cell is refused too, so a static object never lands under the hero.
            if (ourHero.obj_position == itemLocation)
            {
                checkGood9 = false;
            }

            //Item is placed in an empty spot. Validate its position.
            if (checkGood &&
                checkGood2 &&
                checkGood3 &&
                checkGood4 &&
                checkGood5 &&
                checkGood6 &&
                checkGood7 &&
                checkGood8 &&
                checkGood9 &&
                isDoorFree
                )
            {
                isValid = true;
            }

        }
        return itemLocation;

    }


    /// <summary>
    /// Locates an open map spot next to the given position, ignoring items and monsters that are no longer alive. Returns (0,0) if none is found after 50 tries.
    /// </summary>
    /// <param name="itemLocation"></param>
    /// <returns></returns>
    public static Vector2 FindanOpenSpotNearby(Vector2 itemLocation)
    {
        // Tries up to 50 random cells within one step of the start, the start itself included. A
        // cell is accepted when it is 'F', 'H' or '0' to '8', no alive monster or alive item sits
        // on it, and the hero is elsewhere. Dead objects are ignored even if their positions still
        // match.
        bool isValid = false;

        Vector2 originalLocation = itemLocation;

        int times = 0;

        while (!isValid && times < 50)
        {
            times++;
            // Each try restarts from the original position, so the search never drifts further
            // than one cell. Next(x - 1, x + 2) yields x - 1, x or x + 1 on each axis, giving nine
            // possible cells.
            itemLocation = originalLocation;
            //X and Y can be random with ranges.
            itemLocation = new Vector2(random.Next((int)itemLocation.X -1, (int)itemLocation.X + 2), random.Next((int)itemLocation.Y - 1, (int)itemLocation.Y + 2));


            bool isOpenPlace = true;

            // The cell counts as open only when it holds 'F', 'H', or a digit from '0' to '8';
            // anything else rejects it.
            if (gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != 'F' && gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != 'H')
            {
                if (gameGrid[(int)itemLocation.X, (int)itemLocation.Y] < '0' || gameGrid[(int)itemLocation.X, (int)itemLocation.Y] > '8')
                {
                    isOpenPlace = false;
                }
            }


            bool checkGood = true;

            //Check for anything else in the way!
            foreach (GameObjectInit monster in monsters)
            {
                if (monster.obj_position == itemLocation && monster.obj_alive)
                {
                    checkGood = false;
                }
            }
            bool checkGood2 = true;

            foreach (PotionInit potion in mapPotion)
            {
                if (potion.ptn_position == itemLocation && potion.ptn_alive)
                {
                    checkGood2 = false;
                }
            }

            bool checkGood3 = true;

            foreach (ScrollInit scroll in mapScroll)
            {
                if (scroll.scr_position == itemLocation && scroll.scr_alive)
                {
                    checkGood3 = false;
                }
            }

            bool checkGood4 = true;

            foreach (WeaponInit weapon in mapWeapon)
            {
                if (weapon.wpn_position == itemLocation && weapon.wpn_alive)
                {
                    checkGood4 = false;
                }
            }

            bool checkGood5 = true;

            foreach (ArmourInit armour in mapArmour)
            {
                if (armour.arm_position == itemLocation && armour.arm_alive)
                {
                    checkGood5 = false;
                }
            }

            bool checkGood6 = true;

            foreach (RingInit ring in mapRing)
            {
                if (ring.rng_position == itemLocation && ring.rng_alive)
                {
                    checkGood6 = false;
                }
            }

            bool checkGood7 = true;

            foreach (WandInit wand in mapWand)
            {
                if (wand.wnd_position == itemLocation && wand.wnd_alive)
                {
                    checkGood7 = false;
                }
            }

            bool checkGood8 = true;

            foreach (ChestInit chest in mapChest)
            {
                if (chest.chest_position == itemLocation && chest.chest_alive)
                {
                    checkGood8 = false;
                }
            }

            bool checkGood9 = true;

            if (ourHero.obj_position == itemLocation)
            {
                checkGood9 = false;
            }

            //Item is placed in an empty spot. Validate its position.
            if (checkGood &&
                checkGood2 &&
                checkGood3 &&
                checkGood4 &&
                checkGood5 &&
                checkGood6 &&
                checkGood7 &&
                checkGood8 &&
                checkGood9 &&
                isOpenPlace
                )
            {
                isValid = true;
            }

        }

        // Once the counter reaches 50, the method returns (0,0), which BattleMath reads as "no
        // spot found".
        if (times >= 50)
        {
            itemLocation = new Vector2(0, 0);
        }


        return itemLocation;

    }



    /// <summary>
    /// For getting 100% empty spaces.
    /// </summary>
    /// <param name="itemLocation">The position to check.</param>
    /// <param name="isitClear">Overwritten; the result is returned.</param>
    /// <param name="includeCreatures">If true, the hero and monsters also count as being in the way.</param>
    /// <returns>True if the position is empty, false if something is in the way.</returns>
    public static bool IsThisSpotEmpty(GameTime gameTime, Vector2 itemLocation, bool isitClear, bool includeCreatures)
    {
        // The incoming isitClear is ignored and reset to true. Every match below clears it without
        // stopping the scan, so the result is false if anything shares the position. Items block
        // whether alive or not. The hero and monsters count only when includeCreatures is true,
        // and monsters then block regardless of obj_alive.
        isitClear = true;

        if (includeCreatures)
        {
            if (ourHero.obj_position == itemLocation)
            {
                isitClear = false;
            }


            //Check for anything else in the way!
            foreach (GameObjectInit monster in monsters)
            {
                if (monster.obj_position == itemLocation)
                {
                    isitClear = false;
                }
            }
        }

        foreach (PotionInit potion in mapPotion)
        {
            if (potion.ptn_position == itemLocation)
            {
                isitClear = false;
            }
        }



        foreach (ScrollInit scroll in mapScroll)
        {
            if (scroll.scr_position == itemLocation)
            {
                isitClear = false;
            }
        }



        foreach (WeaponInit weapon in mapWeapon)
        {
            if (weapon.wpn_position == itemLocation)
            {
                isitClear = false;
            }
        }



        foreach (ArmourInit armour in mapArmour)
        {
            if (armour.arm_position == itemLocation)
            {
                isitClear = false;
            }
        }



        foreach (RingInit ring in mapRing)
        {
            if (ring.rng_position == itemLocation)
            {
                isitClear = false;
            }
        }



        foreach (WandInit wand in mapWand)
        {
            if (wand.wnd_position == itemLocation)
            {
                isitClear = false;
            }
        }



        foreach (ChestInit chest in mapChest)
        {
            if (chest.chest_position == itemLocation)
            {
                isitClear = false;
            }
        }

        return isitClear;




    }

#endregion

}
}
