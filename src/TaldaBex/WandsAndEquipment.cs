/*
 * Carries out the hero's item actions for the game class: zapping a wand, reading the healing
 * book, removing a ring or amulet, equipping or unequipping weapons and armour, and identifying an
 * inventory item. Each method is static and works by changing shared static state of the partial
 * class (the hero object, the monster array, item lists such as invWand, mapWand and gameWand, the
 * projectile pool and the ticker string) rather than by returning values. Messages follow one
 * pattern: text is written into ticker, passed to UpdateTicker and OnScreenMessage.StartMessage,
 * and a sound is played. Identification, whether from a used wand or from ProcessIdentify, is
 * spread by matching name or type across the map, inventory and game lists, so other copies of
 * that item kind become known as well.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;



using Microsoft.Xna.Framework.Storage;

using TaldaBex.HUD;


#endregion

namespace TaldaBex
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Applies one zap of usedWand. A first pass picks the target: a live monster within one
        /// tile of the hero in both X and Y. The Wand of Elumination ignores that target and acts
        /// on the room and on every monster around the hero. Every other wand acts on the chosen
        /// monster or fizzles. Each path spends one charge. The wand is marked known in every list
        /// when it had an effect, and it is emptied once its charges reach exactly zero.
        /// </summary>
        public static void InvokeWand(GameTime gameTime, WandInit usedWand)
        {
            // Set by any path that had a visible effect. It decides both whether Elumination draws
            // its light projectile and whether the wand becomes known at the end.
            bool WeUsedTheWand;
            int adjacentMonster;

            WeUsedTheWand = false;
            // 99 means no target. It stays 99 unless the scan below finds a live monster in reach,
            // so a real target at index 99 would be treated as no target.
            adjacentMonster = 99;

            // These two assignments run before anything else, so monsterMove is 1 and the
            // inventory panel is set to Down even when the wand fizzles.
            monsterMove = 1;
            HUD_Inventory.InvStatus = "Down";

            int MonsterCount;
            // Last valid index of the monster array. The Elumination loop runs from 0 to
            // MonsterCount inclusive, which covers the same maxItemByType entries as the scan
            // below.
            MonsterCount = maxItemByType - 1;

            // Scans every monster slot without stopping, so the last match wins: with two monsters
            // in reach, the one with the higher index is the target. Distances are truncated to
            // int before comparing. For example, a hero at (5,5) and a monster at (6,4) give xD =
            // 1 and yD = 1, so diagonal neighbours count as adjacent.
            for (int j = 0; j < maxItemByType; j++)
            {
                int xD = Math.Abs((int)(ourHero.obj_position.X - monsters[j].obj_position.X));
                int yD = Math.Abs((int)(ourHero.obj_position.Y - monsters[j].obj_position.Y));

                if (xD <= 1)
                {
                    if (yD <= 1)
                    {
                        // Dead monsters and monsters with obj_type 666 or above are never chosen.
                        if (monsters[j].obj_alive && monsters[j].obj_type < 666)
                        {
                            adjacentMonster = j;
                        }
                    }
                }
            }

            // Any name other than Elumination takes the targeted branch. That includes a name with
            // no case below, which still spends a charge and sets WeUsedTheWand when a monster is
            // in reach.
            if (usedWand.wnd_name != "Wand of Elumination")
            {
                if (adjacentMonster != 99)
                {
                    WeUsedTheWand = true;
                    // The charge is spent before the switch. A Transmogrophy on type 4, or a
                    // Weakening that is refused, still costs a charge and still makes the wand
                    // known.
                    usedWand.wnd_charges -= 1;

                    switch (usedWand.wnd_name)
                    {
                        #region Banishment
                        case "Wand of Banishing":
                            // This method only stores the index in banishedMonster; it does not
                            // change the monster's obj_alive or position.
                            banishedMonster = adjacentMonster;
                            Projectile projectileBanish;
                            bool projectileYetCreated = false;
                            ticker = "You have banished the " + monsters[adjacentMonster].obj_name + ".";
                            // Takes the first inactive projectile in mapProjectile and turns it
                            // into the banish effect on the monster's tile. The flag stops later
                            // free slots from being taken as well. If no slot is free, no effect
                            // is drawn, but the message, ticker and sound still follow.
                            foreach (Projectile p in mapProjectile)
                            {
                                projectileBanish = p;
                                if (projectileYetCreated == false)
                                {
                                    if (projectileBanish.prj_alive == false)
                                    {
                                        projectileYetCreated = true;
                                        projectileBanish.prj_alive = true;
                                        projectileBanish.prj_name = "banish";
                                        projectileBanish.prj_position = monsters[adjacentMonster].obj_position;
                                        projectileBanish.prj_frameCount = 8;
                                        projectileBanish.prj_interval = 200;
                                        projectileBanish.prj_sprite = content.Load<Texture2D>("projectiles\\Banish");

                                    }
                                }
                            }
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                            Sound.goodWand.Play(option.opt_soundVolume, 0, 0);
                            break;
                        #endregion

                        #region Transmogryfication
                        case "Wand of Transmogrophy":
                            // Monsters of obj_type 4 are left unchanged and get no message.
                            if (monsters[adjacentMonster].obj_type != 4)
                            {
                                // CreateMonster rewrites the monster slot in place, so the
                                // position is saved first and restored after the call. The ticker
                                // is built in two halves for the same reason: the old name is read
                                // before the call and the new name after it.
                                Vector2 position = new Vector2(0, 0);
                                ticker = "You have turned the " + monsters[adjacentMonster].obj_name;
                                position = monsters[adjacentMonster].obj_position;
                                CreateMonster(gameTime, monsters[adjacentMonster], 1, 0);
                                monsters[adjacentMonster].obj_position = position;
                                monsters[adjacentMonster].obj_awake = true;
                                ticker = ticker + " into a " + monsters[adjacentMonster].obj_name + ".";
                                OnScreenMessage.StartMessage(ticker, "High");
                                Sound.goodWand.Play(option.opt_soundVolume, 0, 0);
                                UpdateTicker(gameTime, ticker);
                            }
                            break;
                        #endregion

                        #region Weakening
                        case "Wand of Weakening":
                            // Strength never drops below 1 through this wand. For example, 3
                            // becomes 2, while a monster already at 1 only gets the refusal
                            // message.
                            if (monsters[adjacentMonster].obj_strength > 1)
                            {
                                monsters[adjacentMonster].obj_strength -= 1;
                                UpdateInGameMessage(gameTime, "-1", monsters[adjacentMonster].obj_position, Color.Cyan, 1.0f);
                                ticker = "You have drained strength from the " + monsters[adjacentMonster].obj_name;
                                OnScreenMessage.StartMessage(ticker, "High");
                                Sound.goodWand.Play(option.opt_soundVolume, 0, 0);
                                UpdateTicker(gameTime, ticker);
                            }
                            else
                            {
                                ticker = "You can not weaken the " + monsters[adjacentMonster].obj_name + ", it is already to weak.";
                                OnScreenMessage.StartMessage(ticker, "High");
                                Sound.goodWand.Play(option.opt_soundVolume, 0, 0);
                                UpdateTicker(gameTime, ticker);
                            }
                            break;
                        #endregion

                        #region Magic Missile
                        case "Wand of Harm":
                            // random.Next(0, 6) returns 0 to 5, so damage runs from heroLevel to
                            // heroLevel + 5. At heroLevel 2, a zap does 2 to 7.
                            int damageDone = random.Next(0, 6) + heroLevel;
                            monsters[adjacentMonster].obj_health = monsters[adjacentMonster].obj_health - damageDone;
                            UpdateInGameMessage(gameTime, "-" + damageDone.ToString(), monsters[adjacentMonster].obj_position, Color.Red, 1.0f);

                            ticker = monsters[adjacentMonster].obj_name + " has taken " + damageDone.ToString() + " damage.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            Sound.goodWand.Play(option.opt_soundVolume, 0, 0);
                            UpdateTicker(gameTime, ticker);

                            // Any hit wakes the monster, including a hit that kills it.
                            monsters[adjacentMonster].obj_awake = true;

                            // Death is settled right here: the monster is marked dead, its
                            // experience is added to the hero, and the xp label is drawn one tile
                            // below the monster.
                            if (monsters[adjacentMonster].obj_health <= 0)
                            {
                                monsters[adjacentMonster].obj_alive = false;
                                ourHero.obj_experience += monsters[adjacentMonster].obj_experience;

                                ticker = "The " + monsters[adjacentMonster].obj_name + " has died from its wounds.";
                                OnScreenMessage.StartMessage(ticker, "High");
                                UpdateTicker(gameTime, ticker);

                                ticker = "You have gained " + monsters[adjacentMonster].obj_experience.ToString() + " experience.";
                                OnScreenMessage.StartMessage(ticker, "High");
                                UpdateTicker(gameTime, ticker);

                                UpdateInGameMessage(gameTime, monsters[adjacentMonster].obj_experience.ToString() + "xp",
                                                            new Vector2(monsters[adjacentMonster].obj_position.X,
                                                                        monsters[adjacentMonster].obj_position.Y + 1),
                                                                      Color.LightGray, 0.8f);


                            }

                            break;
                        #endregion

                        #region Teleportation
                        case "Wand of Teleporting":
                            // The old tile is kept in obj_start before the move. Resetting the
                            // frame to 0 makes the Blink behaviour start from its first frame at
                            // the new spot.
                            monsters[adjacentMonster].obj_start = monsters[adjacentMonster].obj_position;
                            monsters[adjacentMonster].obj_position = FindanEmptySpot(gameTime, monsters[adjacentMonster].obj_position, true);
                            monsters[adjacentMonster].obj_behavior = "Blink";
                            monsters[adjacentMonster].obj_currentframe = 0;

                            #region Hard to place, bad math
                            float pan;
                            float distance;

                            // The teleport sound is panned and faded by where the monster landed.
                            // Pan is the X gap divided by 50. Distance is the Manhattan gap,
                            // floored at 2 and then halved, so the volume is divided by at least
                            // 1. For example, with a hero X gap of 10 and a Y gap of 6: pan = 10 /
                            // 50 = 0.2, distance = max(2, 16) / 2 = 8, and volume =
                            // opt_soundVolume / 8.
                            pan = ((ourHero.obj_position.X - monsters[adjacentMonster].obj_position.X) / (50));
                            distance = MathHelper.Max(2, (Math.Abs(ourHero.obj_position.X - monsters[adjacentMonster].obj_position.X)) + (Math.Abs(ourHero.obj_position.Y - monsters[adjacentMonster].obj_position.Y))) / 2.0f;
                            Sound.teleport.Play(option.opt_soundVolume/distance, 0, pan);
                            #endregion

                            ticker = "You have teleported the " + monsters[adjacentMonster].obj_name;
                            OnScreenMessage.StartMessage(ticker, "High");
                            // goodWand also plays at full volume, together with the positional
                            // teleport sound.
                            Sound.goodWand.Play(option.opt_soundVolume, 0, 0);
                            UpdateTicker(gameTime, ticker);
                            break;
                        #endregion

                    }
                }
                else
                {

                    // With no monster in reach, the charge is still spent and WeUsedTheWand stays
                    // false, so the wand is not identified by this zap.
                    usedWand.wnd_charges -= 1;
                    Sound.badWand.Play(option.opt_soundVolume, 0, 0);
                    ticker = "The wand glows for a moment but seems to do nothing.";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                }
            }
            else
            {
                // Elumination spends its charge up front, whatever it then manages to do.
                usedWand.wnd_charges -= 1;

                // The room is lit only the first time. In a room that is already visible, the wand
                // can still count as used through the monster checks below.
                if (mapRoomVisible[heroQuad] == false)
                {
                    mapRoomVisible[heroQuad] = true;

                    UnveilRoom(gameTime);
                    ticker = "Your wand brings light to every corner of the room!";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    Sound.goodWand.Play(option.opt_soundVolume, 0, 0);
                    WeUsedTheWand = true;
                }
                
                // Uses the same one-tile reach as the targeting scan, but acts on every monster in
                // reach rather than on a single one.
                for (int i = 0; i <= MonsterCount; i++)
                {

                    int xDistance = Math.Abs((int)(ourHero.obj_position.X - monsters[i].obj_position.X));
                    int yDistance = Math.Abs((int)(ourHero.obj_position.Y - monsters[i].obj_position.Y));

                    // Trolls are matched by name. The light leaves them not alive and stoned, with
                    // strength and health set to 1.
                    if (monsters[i].obj_name == "Troll" && monsters[i].obj_alive && xDistance <= 1 && yDistance <= 1)
                    {
                        monsters[i].obj_alive = false;
                        monsters[i].obj_stoned = true;
                        monsters[i].obj_strength = 1;
                        monsters[i].obj_health = 1;

                        ticker = "The wands bright light has turned the troll to stone!";
                        OnScreenMessage.StartMessage(ticker, "High");
                        Sound.goodWand.Play(option.opt_soundVolume, 0, 0);
                        UpdateTicker(gameTime, ticker);
                        WeUsedTheWand = true;
                    }

                    // A monster of obj_type 16 takes random.Next(0, 10) + heroLevel damage, which
                    // is heroLevel to heroLevel + 9.
                    if (monsters[i].obj_type == 16 && monsters[i].obj_alive && xDistance <= 1 && yDistance <= 1)
                    {
                        //######################################
                        // The Shadow is alive and in the range of the wand!
                        //######################################

                        UpdateTicker(gameTime, "The bright light has wounded the shadow!");
                        OnScreenMessage.StartMessage(ticker, "High");
                        int damageDone = (random.Next(0, 10) + heroLevel);
                        monsters[i].obj_health = monsters[i].obj_health - damageDone;
                        UpdateInGameMessage(gameTime, "-" + damageDone.ToString(), monsters[i].obj_position, Color.Red, 1.0f);

                        ticker = monsters[i].obj_name + " has taken " + damageDone.ToString() + " damage.";
                        OnScreenMessage.StartMessage(ticker, "High");
                        Sound.goodWand.Play(option.opt_soundVolume, 0, 0);
                        UpdateTicker(gameTime, ticker);

                        monsters[i].obj_awake = true;
                        WeUsedTheWand = true;


                        // Like the Wand of Harm, a kill adds the monster's experience and draws
                        // the xp label one tile below it. This path posts no ticker line stating
                        // the amount gained.
                        if (monsters[i].obj_health <= 0) 
                        {
                            monsters[i].obj_alive = false;
                            ourHero.obj_experience += monsters[i].obj_experience;
                            
                            ticker = "The " + monsters[i].obj_name + " has died from its wounds.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);

                            UpdateInGameMessage(gameTime, monsters[i].obj_experience.ToString() + "xp",
                                                      new Vector2(monsters[i].obj_position.X,
                                                                  monsters[i].obj_position.Y + 1),
                                                                 Color.LightGray, 0.8f);




                        }
                    }
                }

                // The light effect is drawn only when the wand did something. It takes the first
                // inactive projectile, and the light sound plays only if such a slot was found.
                if (WeUsedTheWand)
                {
                    bool projectileYetCreated = false;
                    foreach (Projectile p in mapProjectile)
                    {
                        if (projectileYetCreated == false)
                        {
                            if (p.prj_alive == false)
                            {
                                projectileYetCreated = true;
                                p.prj_alive = true;
                                p.prj_name = "light";
                                // The light sits on the hero's tile, whereas the banish effect
                                // sits on the target's tile.
                                p.prj_position = ourHero.obj_position;
                                p.prj_frameCount = 3;
                                p.prj_interval = 200;
                                p.prj_sprite = content.Load<Texture2D>("projectiles\\light");

                                Sound.light.Play(option.opt_soundVolume, 0, 0);
                            }
                        }
                    }
                }
                else
                {
                    ticker = "The wand glows for a moment but seems to do nothing.";
                    Sound.badWand.Play(option.opt_soundVolume, 0, 0);
                    UpdateTicker(gameTime, ticker);
                    OnScreenMessage.StartMessage(ticker, "High");
                }
            }

            //if we usded a wand.
            if (WeUsedTheWand)
            {

                //put this wand in the known wand line up
                foreach (WandInit w in mapWand)
                {
                    // Knowledge spreads by wand name across the map, inventory and game lists, so
                    // every wand with this name shows as known.
                    if (usedWand.wnd_name == w.wnd_name)
                    {
                        w.wnd_known = true;
                    }
                }
                foreach (WandInit i in invWand)
                {
                    if (usedWand.wnd_name == i.wnd_name)
                    {
                        i.wnd_known = true;
                    }
                }
                foreach (WandInit g in gameWand)
                {
                    if (usedWand.wnd_name == g.wnd_name)
                    {
                        g.wnd_known = true;
                    }
                }
            }

            // This check runs after the known-wand loops because it blanks wnd_name. If it ran
            // earlier, the name matches above would fail. Only an exact zero empties the wand.
            if (usedWand.wnd_charges == 0)
            {
                usedWand.wnd_alive = false;
                usedWand.wnd_name = "";
                usedWand.wnd_description = "";
            }

        }

        /// <summary>
        /// Uses one charge of the healing book. When the hero is hurt or poisoned, it heals, cures
        /// poison and switches the hero to the healing animation. Otherwise it posts a two-line
        /// refusal. In both cases a charge is spent and monsterMove is set to 1, as InvokeWand
        /// does. Unlike InvokeWand, it does not clear the item when its charges run out.
        /// </summary>
        public static void ReadtheBook(GameTime gameTime, WandInit bookofHealing)
        {
            if (ourHero.obj_health < maxHitPoints || ourHero.obj_poisoned == true)
            {
                // Heals 4 to 10 (random.Next(0, 7) + 4), capped at the missing health. With
                // maxHitPoints 20 and health 17, the amount is min(roll, 3) = 3. A hero who is
                // only poisoned at full health heals 0 and sees "+0".
                int amount = (int)MathHelper.Min((random.Next(0, 7) + 4), (int)(maxHitPoints - ourHero.obj_health));

                UpdateInGameMessage(gameTime, "Be Healed!", ourHero.obj_position, Color.LightGreen, 0.75f);
                UpdateTicker(gameTime, ticker);

                ourHero.obj_health += amount;

                UpdateInGameMessage(gameTime, "+" + amount.ToString(), new Vector2(ourHero.obj_position.X, ourHero.obj_position.Y + 1), Color.LightGreen, 1.0f);

                ourHero.obj_poisoned = false;

                Sound.healing.Play(option.opt_soundVolume, 0, 0);
                // Behaviour, frame, interval and sprite are changed together, so the healing
                // animation starts from frame 0 with interval 400.
                ourHero.obj_behavior = "healing";
                ourHero.obj_currentframe = 0;
                ourHero.obj_interval = 400;
                ourHero.obj_sprite = content.Load<Texture2D>("hero\\natare_healing");
            }
            else
            {
                // The refusal is split over two ticker lines, and each line is also shown on
                // screen.
                ticker = "You read from the book, but it can do nothing for";
                UpdateTicker(gameTime, ticker);
                OnScreenMessage.StartMessage(ticker, "High");

                ticker = "you at this time.";
                UpdateTicker(gameTime, ticker);
                OnScreenMessage.StartMessage(ticker, "High");

                Sound.badMove.Play(option.opt_soundVolume, 0, 0);

            }

            bookofHealing.wnd_charges -= 1;
            monsterMove = 1;
        }

        /// <summary>
        /// Takes off a ring or amulet and undoes its effect, chosen by name. The amulets that give
        /// a special power have obj_special cleared. The stat amulets move the maximum and current
        /// values by the same amount. The case's ticker text is then shared by one on-screen
        /// message at the end.
        /// </summary>
        public static void RemoveRing(GameTime gameTime, RingInit removeRing)
        {
            //remove all knownledge of worn rings...let inventory update it.
            foreach (RingInit r in invRing)
            {
                r.rng_worn = false;
            }

            switch (removeRing.rng_name)
            {
                #region Amulet Of Deflection
                case "Amulet of Deflection":
                    ourHero.obj_special = "";
                    ticker = "You no longer feel as safe.";
                    UpdateTicker(gameTime, ticker);
                    break;
                #endregion

                #region Amulet of Harm
                // Taking this amulet off raises both maxHitPoints and current health by 5. For
                // example, 20 max with 12 health becomes 25 max with 17 health.
                case "Amulet of Harm":
                    maxHitPoints = maxHitPoints + 5;
                    ourHero.obj_health = ourHero.obj_health + 5;
                    ticker = "You have gained 5 hit points.";
                    UpdateTicker(gameTime, ticker);
                    break;
                #endregion

                #region Amulet of Healing
                case "Amulet of Healing":
                    ourHero.obj_special = "";
                    ticker = "You have removed the amulet.";
                    UpdateTicker(gameTime, ticker);
                    break;
                #endregion

                #region Amulet of Warmth
                case "Amulet of Warmth":
                    ourHero.obj_special = "";
                    ticker = "You feel a chill.";
                    UpdateTicker(gameTime, ticker);
                    break;
                #endregion

                #region Amulet of Slowing
                case "Amulet of Slowing":
                    ourHero.obj_special = "";
                    ticker = "You feel lighter and quicker.";
                    UpdateTicker(gameTime, ticker);
                    break;
                #endregion

                #region Amulet of Strength
                // Strength and Weakness move maxStrength and current strength by 1, in opposite
                // directions.
                case "Amulet of Strength":
                    maxStrength -= 1;
                    ourHero.obj_strength = ourHero.obj_strength - 1;
                    ticker = "You feel weaker.";
                    UpdateTicker(gameTime, ticker);
                    break;
                #endregion

                #region Amulet of Weakness
                case "Amulet of Weakness":
                    maxStrength += 1;
                    ourHero.obj_strength = ourHero.obj_strength + 1;
                    ticker = "You feel your strength return.";
                    UpdateTicker(gameTime, ticker);
                    break;
                #endregion

                #region Amulet of Protection
                case "Amulet of Protection":
                    // The change lands on the hero's own armour object, which holds whatever
                    // fields EquipArmour last copied into it.
                    ourHero.obj_Armour.arm_basemod -= 1;
                    ticker = "You no longer feel quite as safe.";
                    UpdateTicker(gameTime, ticker);
                    break;
                #endregion
            }

            OnScreenMessage.StartMessage(ticker, "High");
            removeRing.rng_worn = false;
        }

        /// <summary>
        /// Makes equipWeapon the wielded weapon. Every inventory weapon is unflagged first, so only
        /// this item ends up equipped. The hero keeps its own WeaponInit, and this method
        /// overwrites that object's fields one by one instead of pointing it at the inventory item.
        /// Fields not copied here keep their earlier values on the hero's copy.
        /// </summary>
        public static void EquipWeapon(GameTime gameTime, WeaponInit equipWeapon)
        {

            //remove everything from being equiped.
            foreach (WeaponInit w in invWeapon)
            {
                if (w.wpn_equiped == true)
                {
                    w.wpn_equiped = false;
                }
            }

            // The hero's copy is marked known, and the chosen item becomes known simply by being
            // equipped.
            ourHero.obj_Weapon.wpn_known = true;
            equipWeapon.wpn_known = true;
            equipWeapon.wpn_equiped = true;

            ourHero.obj_Weapon.wpn_cursed = equipWeapon.wpn_cursed;
            ourHero.obj_Weapon.wpn_type = equipWeapon.wpn_type; //you know this peice of data first hand so we refresh it now.

            ourHero.obj_weaponHeld = equipWeapon.wpn_type; //this is how we update the weapon picture on the HUD, it is also used in combat to determine if he is shooting, etc.
            ourHero.obj_Weapon.wpn_name = equipWeapon.wpn_name;
            ourHero.obj_Weapon.wpn_damageDie = equipWeapon.wpn_damageDie;
            ourHero.obj_Weapon.wpn_numberDie = equipWeapon.wpn_numberDie;
            ourHero.obj_Weapon.wpn_hitModifier = equipWeapon.wpn_hitModifier;
            ourHero.obj_Weapon.wpn_damModifier = equipWeapon.wpn_damModifier;
            ourHero.obj_Weapon.wpn_alive = true;//This is assuming that no weapons are dormant (not alive)
            ourHero.obj_Weapon.wpn_sprite = equipWeapon.wpn_sprite;
            ourHero.obj_Weapon.wpn_snd_hit = equipWeapon.wpn_snd_hit;
            ourHero.obj_Weapon.wpn_ammoName = equipWeapon.wpn_ammoName;
            ourHero.obj_Weapon.wpn_ammo = equipWeapon.wpn_ammo;//how much of the ammo we are carrying.
            ourHero.obj_Weapon.wpn_range = equipWeapon.wpn_range;

            ticker = "You are weilding a " + equipWeapon.wpn_name + ".";
            UpdateTicker(gameTime, ticker);

        }

        /// <summary>
        /// Returns the hero to bare hands. A new WeaponInit replaces the hero's weapon object: a
        /// "fist" of one two-sided die, with no range, no ammo and no modifiers, using the dagger
        /// texture and the punch sound. obj_weaponHeld 0 matches the fist's wpn_type 0. Only
        /// unequipWeapon loses its equipped flag; other inventory weapons keep theirs.
        /// </summary>
        public static void UnEquipWeapon(GameTime gameTime, WeaponInit unequipWeapon)
        {

            ourHero.obj_weaponHeld = 0;
            unequipWeapon.wpn_equiped = false;


            // Because this is a new object, later EquipWeapon calls copy into it and no longer
            // into any earlier weapon object.
            ourHero.obj_Weapon = new WeaponInit(content.Load<Texture2D>("weapons\\dagger"));
            ourHero.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\weapons\\punch");
            ourHero.obj_Weapon.wpn_damageDie = 2;
            ourHero.obj_Weapon.wpn_numberDie = 1;
            ourHero.obj_Weapon.wpn_range = 0;
            ourHero.obj_Weapon.wpn_ammo = 0;
            ourHero.obj_Weapon.wpn_ammoName = "none";
            ourHero.obj_Weapon.wpn_cursed = false;
            ourHero.obj_Weapon.wpn_damModifier = 0;
            ourHero.obj_Weapon.wpn_hitModifier = 0;
            ourHero.obj_Weapon.wpn_known = true;
            ourHero.obj_Weapon.wpn_name = "fist";
            ourHero.obj_Weapon.wpn_type = 0;

            ticker = "You are no longer weilding the " + unequipWeapon.wpn_name + ".";
            UpdateTicker(gameTime, ticker);

        }

        /// <summary>
        /// Follows the same pattern as EquipWeapon for armour. It clears every inventory equipped
        /// flag, flags the chosen item, and copies its fields onto the hero's ArmourInit.
        /// obj_armourWorn mirrors arm_type the way obj_weaponHeld mirrors the weapon type.
        /// </summary>
        public static void EquipArmour(GameTime gameTime, ArmourInit equipArmour)
        {

            //remove everything from being equiped.
            foreach (ArmourInit w in invArmour)
            {
                if (w.arm_equiped == true)
                {
                    w.arm_equiped = false;
                }
            }

            ourHero.obj_Armour.arm_known = true;
            equipArmour.arm_known = true;
            equipArmour.arm_equiped = true;

            ourHero.obj_Armour.arm_cursed = equipArmour.arm_cursed;
            ourHero.obj_Armour.arm_type = equipArmour.arm_type; //you know this peice of data first hand so we refresh it now.
            ourHero.obj_armourWorn = equipArmour.arm_type;
            ourHero.obj_Armour.arm_name = equipArmour.arm_name;
            // arm_basemod is overwritten here, replacing any change RemoveRing made to it for the
            // Amulet of Protection.
            ourHero.obj_Armour.arm_basemod = equipArmour.arm_basemod;
            ourHero.obj_Armour.arm_modifier = equipArmour.arm_modifier;
            ourHero.obj_Armour.arm_alive = true;
            ourHero.obj_Armour.arm_sprite = equipArmour.arm_sprite;

            ticker = "You are wearing " + equipArmour.arm_name + ".";
            UpdateTicker(gameTime, ticker);

        }

        public static void UnEquipArmour(GameTime gameTime, ArmourInit unequipArmour)
        {

        }

        /// <summary>
        /// Identifies the item in the selected inventory slot, dispatching on
        /// HUD_Inventory.InvPage: 1 potions, 2 scrolls, 3 rings, 4 wands, 5 weapons, 6 armour. An
        /// inactive slot gives "There was nothing to identify." Each of these pages resets identify
        /// to false; any other page value leaves identify unchanged and does nothing.
        /// </summary>
        public static void ProcessIdentify(GameTime gameTime)
        {
            if (HUD_Inventory.InvPage == 1)
            {
                if (invPotion[HUD_Inventory.InvSlot].ptn_alive)
                {
                    invPotion[HUD_Inventory.InvSlot].ptn_known = true;

                    ticker = "You identified the " + invPotion[HUD_Inventory.InvSlot].ptn_description;
                    OnScreenMessage.StartMessage("You identified the " + invPotion[HUD_Inventory.InvSlot].ptn_description, "High");

                    Sound.sparklySound.Play(option.opt_soundVolume, 0, 0);
                    UpdateTicker(gameTime, ticker);

                    // Potion knowledge spreads by ptn_type to the map and game lists. Other
                    // inventory potions of the same type are not looped over here.
                    foreach (PotionInit p in mapPotion)
                    {
                        if (invPotion[HUD_Inventory.InvSlot].ptn_type == p.ptn_type)
                        {
                            p.ptn_known = true;
                        }
                    }
                    foreach (PotionInit p in gamePotion)
                    {
                        if (invPotion[HUD_Inventory.InvSlot].ptn_type == p.ptn_type)
                        {
                            p.ptn_known = true;
                        }
                    }

                    identify = false;
                }
                else
                {
                    UpdateTicker(gameTime, "There was nothing to identify.");
                    OnScreenMessage.StartMessage(ticker, "High");
                    identify = false;
                }

            }

            // The page checks are separate ifs, but InvPage holds one value, so at most one of
            // them runs.
            if (HUD_Inventory.InvPage == 2)
            {
                if (invScroll[HUD_Inventory.InvSlot].scr_alive)
                {
                    invScroll[HUD_Inventory.InvSlot].scr_known = true;
                    UpdateTicker(gameTime, "You identified the " + invScroll[HUD_Inventory.InvSlot].scr_name);
                    OnScreenMessage.StartMessage("You identified the " + invScroll[HUD_Inventory.InvSlot].scr_name, "High");
                    Sound.sparklySound.Play(option.opt_soundVolume, 0, 0);

                    // Scrolls match by scr_type, in the map and game lists only, as potions do.
                    foreach (ScrollInit s in mapScroll)
                    {
                        if (invScroll[HUD_Inventory.InvSlot].scr_type == s.scr_type)
                        {
                            s.scr_known = true;
                        }
                    }
                    foreach (ScrollInit s in gameScroll)
                    {
                        if (invScroll[HUD_Inventory.InvSlot].scr_type == s.scr_type)
                        {
                            s.scr_known = true;
                        }
                    }
                    identify = false;
                }
                else
                {
                    UpdateTicker(gameTime, "There was nothing to identify.");
                    OnScreenMessage.StartMessage(ticker, "High");
                    identify = false;
                }
            }

            // Weapons and armour are identified one item at a time; no other list is updated.
            if (HUD_Inventory.InvPage == 5)
            {
                if (invWeapon[HUD_Inventory.InvSlot].wpn_alive)
                {
                    invWeapon[HUD_Inventory.InvSlot].wpn_known = true;
                    UpdateTicker(gameTime, "You identified the " + invWeapon[HUD_Inventory.InvSlot].wpn_name);
                    OnScreenMessage.StartMessage("You identified the " + invWeapon[HUD_Inventory.InvSlot].wpn_name, "High");
                    Sound.sparklySound.Play(option.opt_soundVolume, 0, 0);
                    identify = false;
                }
                else
                {
                    UpdateTicker(gameTime, "There was nothing to identify.");
                    OnScreenMessage.StartMessage(ticker, "High");
                    identify = false;
                }
            }

            if (HUD_Inventory.InvPage == 6)
            {
                if (invArmour[HUD_Inventory.InvSlot].arm_alive)
                {
                    invArmour[HUD_Inventory.InvSlot].arm_known = true;
                    UpdateTicker(gameTime, "You identified the " + invArmour[HUD_Inventory.InvSlot].arm_name);
                    OnScreenMessage.StartMessage("You identified the " + invArmour[HUD_Inventory.InvSlot].arm_name, "High");
                    Sound.sparklySound.Play(option.opt_soundVolume, 0, 0);
                    identify = false;
                }
                else
                {
                    UpdateTicker(gameTime, "There was nothing to identify.");
                    OnScreenMessage.StartMessage(ticker, "High");
                    identify = false;
                }
            }

            if (HUD_Inventory.InvPage == 3)
            {
                if (invRing[HUD_Inventory.InvSlot].rng_alive)
                {
                    invRing[HUD_Inventory.InvSlot].rng_known = true;
                    UpdateTicker(gameTime, "You identified the " + invRing[HUD_Inventory.InvSlot].rng_name);
                    OnScreenMessage.StartMessage("You identified the " + invRing[HUD_Inventory.InvSlot].rng_name, "High");
                    Sound.sparklySound.Play(option.opt_soundVolume, 0, 0);

                    // Rings match by rng_name across the map, inventory and game lists, so every
                    // copy with that name becomes known.
                    foreach (RingInit r in mapRing)
                    {
                        if (invRing[HUD_Inventory.InvSlot].rng_name == r.rng_name)
                        {
                            r.rng_known = true;
                        }
                    }
                    foreach (RingInit r in invRing)
                    {
                        if (invRing[HUD_Inventory.InvSlot].rng_name == r.rng_name)
                        {
                            r.rng_known = true;
                        }
                    }
                    foreach (RingInit r in gameRing)
                    {
                        if (invRing[HUD_Inventory.InvSlot].rng_name == r.rng_name)
                        {
                            r.rng_known = true;
                        }
                    }
                    identify = false;
                }
                else
                {
                    UpdateTicker(gameTime, "There was nothing to identify.");
                    OnScreenMessage.StartMessage(ticker, "High");
                    identify = false;
                }
            }

            if (HUD_Inventory.InvPage == 4)
            {
                if (invWand[HUD_Inventory.InvSlot].wnd_alive)
                {
                    invWand[HUD_Inventory.InvSlot].wnd_known = true;
                    UpdateTicker(gameTime, "You identified the " + invWand[HUD_Inventory.InvSlot].wnd_name);
                    OnScreenMessage.StartMessage("You identified the " + invWand[HUD_Inventory.InvSlot].wnd_name, "High");
                    Sound.sparklySound.Play(option.opt_soundVolume, 0, 0);


                    // Here wands match by wnd_type, while InvokeWand marks wands known by
                    // wnd_name.
                    foreach (WandInit w in mapWand)
                    {
                        if (invWand[HUD_Inventory.InvSlot].wnd_type == w.wnd_type)
                        {
                            w.wnd_known = true;
                        }
                    }
                    foreach (WandInit w in invWand)
                    {
                        if (invWand[HUD_Inventory.InvSlot].wnd_type == w.wnd_type)
                        {
                            w.wnd_known = true;
                        }
                    }
                    foreach (WandInit w in gameWand)
                    {
                        if (invWand[HUD_Inventory.InvSlot].wnd_type == w.wnd_type)
                        {
                            w.wnd_known = true;
                        }
                    }
                    identify = false;
                }
                else
                {
                    UpdateTicker(gameTime, "There was nothing to identify.");
                    OnScreenMessage.StartMessage(ticker, "High");
                    identify = false;
                }
            }

        }

    }
}
