using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using DungeonDeeper.HUD;

namespace DungeonDeeper
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        #region Inventory
            /// <summary>
            /// Spends a charge on every call, then either acts on an adjacent monster or lights the
            /// room. It identifies the wand by name only when something happened, and removes the
            /// wand when charges reach exactly 0. Monsters are set to move whatever the outcome.
            /// </summary>
            private void InvokeWand(GameTime gameTime, WandInit usedWand)
            {
                bool changeNeeded = false;					// gets set to true if the wand does something that changes the state of the app
                // 99 stands for no target; the test below compares against it.
                int targetMonster = 99;				        // invalid monster (at first)
                monsterMove = 1;                            //set off the monsters
                HUD_Inventory.InvStatus = "Down";
                // Adjacency is a distance of at most 1 on both axes, so diagonals and the hero's
                // own tile count. Every match overwrites targetMonster, so the highest index wins:
                // adjacent monsters 3 and 7 give 7. Types 666 and above are never targeted.
                for (int x = 0; x < maxItemByType; x++)
                {
                    int distX;
                    int distY;
                    //this little section checks to see if a monster is directly next to the hero
                    distX = (int)Math.Abs(ourHero.obj_position.X - monsters[x].obj_position.X);
                    distY = (int)Math.Abs(ourHero.obj_position.Y - monsters[x].obj_position.Y);

                    if (distX <= 1 && distY <= 1 && monsters[x].obj_alive && monsters[x].obj_type < 666)
                    {
                        targetMonster = x;
                    }
                }
                // The name match is exact, including the spelling "Elumination".
                if (usedWand.wnd_name != "Wand of Elumination")
                {
                    if (targetMonster != 99) //there is a monster right next to us
                    {
                        changeNeeded = true;
                        // The charge is spent and changeNeeded set before the switch. A refused
                        // effect (a type 4 monster under Transmogrophy, strength 1 under
                        // Weakening) still costs a charge and identifies the wand.
                        usedWand.wnd_charges--;
                        switch (usedWand.wnd_name)
                        {
                            case "Wand of Banishing":
                                // Only the index is recorded; the monster is not marked dead here.
                                banishedMonster = targetMonster;
                                ticker = "You have banished the " + monsters[targetMonster].obj_name + ".";
                                bool foundIt = false;   //we'll be finding only one non-alive animation
                                // Takes the first idle projectile. With none idle, the banish
                                // still applies, just without the animation.
                                foreach (Projectile map_Proj in mapProjectile) //let's launch the banishing animation.
                                {
                                    if (!foundIt && !map_Proj.prj_alive)
                                    {
                                        foundIt = true;
                                        map_Proj.prj_alive = true;
                                        map_Proj.prj_name = "banish";
                                        map_Proj.prj_position = monsters[targetMonster].obj_position;
                                        map_Proj.prj_frameCount = 8;
                                        map_Proj.prj_interval = 200;
                                        map_Proj.prj_sprite = Content.Load<Texture2D>(@"projectiles\Banish");
                                    }
                                }
                                OnScreenMessage.StartMessage(ticker,"High");
                                UpdateTicker(gameTime, ticker);
                                Sound.goodWand.Play(option.opt_soundVolume,0.0f, 0.0f);
                                break;
                            case "Wand of Transmogrophy":
                                if (monsters[targetMonster].obj_type != 4)//wizards are immune to transmogrophy
                                {
                                    Vector2 newPosition = new Vector2(0, 0);
                                    ticker = "You have turned the " + monsters[targetMonster].obj_name;
                                    // Position is saved before CreateMonster and restored after,
                                    // so the new monster keeps the tile. The old name goes into
                                    // the ticker first because CreateMonster replaces it.
                                    newPosition = monsters[targetMonster].obj_position;
                                    CreateMonster(gameTime, monsters[targetMonster], 1, 0);
                                    monsters[targetMonster].obj_position = newPosition;
                                    monsters[targetMonster].obj_awake = true;
                                    ticker = ticker + " into a " + monsters[targetMonster].obj_name + ".";
                                    OnScreenMessage.StartMessage(ticker,"High");
                                    Sound.goodWand.Play(option.opt_soundVolume,0.0f, 0.0f);
                                    UpdateTicker(gameTime, ticker);
                                }
                                break;
                            case "Wand of Weakening":
                                if (monsters[targetMonster].obj_strength > 1)
                                {
                                    monsters[targetMonster].obj_strength--;
                                    UpdateInGameMessage(gameTime, "-1", monsters[targetMonster].obj_position, Color.Cyan,1.0f);
                                    ticker = "You have drained strength from the " + monsters[targetMonster].obj_name;
                                    OnScreenMessage.StartMessage(ticker,"High");
                                    Sound.goodWand.Play(option.opt_soundVolume,0.0f, 0.0f);
                                    UpdateTicker(gameTime, ticker);
                                }
                                else
                                {
                                    ticker = "You can not weaken the " + monsters[targetMonster].obj_name + ", it is already to weak.";
                                    OnScreenMessage.StartMessage(ticker,"High");
                                    Sound.goodWand.Play(option.opt_soundVolume,0.0f, 0.0f);
                                    UpdateTicker(gameTime, ticker);
                                }
                                break;
                            case "Wand of Harm":
                                // 0 to 5 plus heroLevel: at level 3 this deals 3 to 8.
                                int ourDamage = random.Next(0, 6) + heroLevel;
                                monsters[targetMonster].obj_health = monsters[targetMonster].obj_health - ourDamage;
                                UpdateInGameMessage(gameTime, "-" + ourDamage.ToString(), monsters[targetMonster].obj_position, Color.Red, 1.0f);
                                ticker = monsters[targetMonster].obj_name + " has taken " + ourDamage.ToString() + " damage.";
                                OnScreenMessage.StartMessage(ticker,"High");
                                Sound.goodWand.Play(option.opt_soundVolume,0.0f, 0.0f);
                                UpdateTicker(gameTime, ticker);
                                monsters[targetMonster].obj_awake = true;  //They got hit, they want payback
                                if (monsters[targetMonster].obj_health <= 0)
                                {
                                    monsters[targetMonster].obj_alive = false;
                                    // Experience is granted for this kill; the troll stoned by the
                                    // illumination branch gives none.
                                    ourHero.obj_experience = ourHero.obj_experience + monsters[targetMonster].obj_experience;
                                    ticker = "The " + monsters[targetMonster].obj_name + " has died from its wounds.";
                                    OnScreenMessage.StartMessage(ticker,"High");
                                    UpdateTicker(gameTime, ticker);
                                    ticker = "You have gained " + monsters[targetMonster].obj_experience.ToString() + " experience.";
                                    OnScreenMessage.StartMessage(ticker,"High");
                                    UpdateTicker(gameTime, ticker);
                                    UpdateInGameMessage(gameTime, monsters[targetMonster].obj_experience.ToString() + "xp", new Vector2(monsters[targetMonster].obj_position.X, monsters[targetMonster].obj_position.Y+1), Color.LightGray, 0.8f);
                                }
                                break;
                            case "Wand of Teleporting":
                                monsters[targetMonster].obj_start = monsters[targetMonster].obj_position;  //record the current monster position for position changing
                                monsters[targetMonster].obj_position = FindanEmptySpot(gameTime, monsters[targetMonster].obj_position, true);
                                monsters[targetMonster].obj_behavior = "Blink";
                                monsters[targetMonster].obj_currentframe = 0;
                                // Pan is the X gap divided by 50. Volume is divided by half the
                                // Manhattan distance, never by less than 1. A monster sent 8 tiles
                                // away along X plays at a quarter volume with a pan of magnitude
                                // 0.16.
                                float xDif = (ourHero.obj_position.X - monsters[targetMonster].obj_position.X) / 50;
                                float totalDif = MathHelper.Max(2, Math.Abs(ourHero.obj_position.X - monsters[targetMonster].obj_position.X) + Math.Abs(ourHero.obj_position.Y - monsters[targetMonster].obj_position.Y)) / 2;
                                Sound.teleport.Play(option.opt_soundVolume / totalDif, 0.0f, xDif);
                                ticker = "You have teleported the " + monsters[targetMonster].obj_name;
                                OnScreenMessage.StartMessage(ticker,"High");
                                Sound.goodWand.Play(option.opt_soundVolume,0.0f, 0.0f);
                                UpdateTicker(gameTime, ticker);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // With no adjacent monster the charge is still spent, but the wand stays
                        // unidentified.
                        usedWand.wnd_charges--;
                        Sound.badWand.Play(option.opt_soundVolume,0.0f, 0.0f);
                        ticker = "The wand glows for a moment but seems to do nothing.";
                        OnScreenMessage.StartMessage(ticker,"High");
                        UpdateTicker(gameTime, ticker);
                    }
                }
                else //the wand is the Wand of Illumination
                {
                    usedWand.wnd_charges--;
                    // heroQuad indexes mapRoomVisible. In an already visible room, or on level 16,
                    // the charge is spent without lighting anything.
                    if (!mapRoomVisible[heroQuad] && level != 16) //if not visible, make it visible; the level 16 is a special case, non-standard dungeon...
                    {
                        mapRoomVisible[heroQuad] = true;
                        UnveilRoom(gameTime);
                        ticker = "Your wand brings light to every corner of the room!";
                        OnScreenMessage.StartMessage(ticker,"High");
                        UpdateTicker(gameTime, ticker);
                        Sound.goodWand.Play(option.opt_soundVolume,0.0f, 0.0f);
                        changeNeeded = true;
                    }
                    for (int x = 0; x < maxItemByType; x++)
                    {
                        int distX;
                        int distY;
                        //this little section checks to see if a monster is directly next to the hero
                        distX = (int)Math.Abs(ourHero.obj_position.X - monsters[x].obj_position.X);
                        distY = (int)Math.Abs(ourHero.obj_position.Y - monsters[x].obj_position.Y);

                        // Checked by name, not type. The stoned troll is marked not alive, so the
                        // shadow test below skips it in the same pass.
                        if (distX <= 1 && distY <= 1 && monsters[x].obj_alive && monsters[x].obj_name == "Troll")
                        {
                            monsters[x].obj_alive = false;
                            monsters[x].obj_stoned = true;
                            monsters[x].obj_strength = 1;
                            monsters[x].obj_health = 1;   //make it fragile
                            ticker = "The wands bright light has turned the troll to stone!";
                            OnScreenMessage.StartMessage(ticker,"High");
                            Sound.goodWand.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            UpdateTicker(gameTime, ticker);
                            changeNeeded = true;
                        }
                        if (distX <= 1 && distY <= 1 && monsters[x].obj_alive && monsters[x].obj_type == 16) //a shadow is P/WE type 16 - can hurt it
                        {
                            UpdateTicker(gameTime, "The bright light has wounded the shadow!");
                            OnScreenMessage.StartMessage(ticker,"High");
                            // 0 to 9 plus heroLevel.
                            int ourDamage = random.Next(0, 10) + heroLevel;//a bit more damage than a harm wand
                            monsters[x].obj_health = monsters[x].obj_health - ourDamage;
                            UpdateInGameMessage(gameTime, "-" + ourDamage.ToString(), monsters[x].obj_position, Color.Red, 1.0f);
                            ticker = monsters[x].obj_name + " has taken " + ourDamage.ToString() + " damage.";
                            OnScreenMessage.StartMessage(ticker,"High");
                            Sound.goodWand.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            UpdateTicker(gameTime, ticker);
                            monsters[x].obj_awake = true;  //They got hit, they want payback
                            changeNeeded = true;
                            if (monsters[x].obj_health <= 0)
                            {
                                monsters[x].obj_alive = false;
                                ourHero.obj_experience = ourHero.obj_experience + monsters[x].obj_experience;
                                ticker = "The " + monsters[x].obj_name + " has died from its wounds.";
                                OnScreenMessage.StartMessage(ticker,"High");
                                UpdateTicker(gameTime, ticker);
                                UpdateInGameMessage(gameTime, monsters[x].obj_experience.ToString() + "xp", new Vector2(monsters[x].obj_position.X, monsters[x].obj_position.Y + 1), Color.LightGray, 0.8f);
                            }
                        }
                    }
                    // The light animation plays only if the room was lit or a troll or shadow was
                    // hit.
                    if (changeNeeded)
                    {
                        bool foundIt = false;   //we'll be finding only one non-alive animation
                        foreach (Projectile mapProj in mapProjectile) //let's launch the light animation.
                        {
                            if (!foundIt && !mapProj.prj_alive)
                            {
                                foundIt = true;
                                mapProj.prj_alive = true;
                                mapProj.prj_name = "light";
                                mapProj.prj_position = ourHero.obj_position;
                                mapProj.prj_frameCount = 3;
                                mapProj.prj_interval = 200;
                                mapProj.prj_sprite = Content.Load<Texture2D>(@"projectiles\light");
                                Sound.light.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                        }
                    }
                    else
                    {
                        ticker = "The wand glows for a moment but seems to do nothing.";
                        Sound.badWand.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker,"High");
                    }
                }
                // Identifies by name across the map, inventory and global lists, so every wand
                // with this name shows as known.
                if (changeNeeded)
                {
                    #region IdentifyWand
                    foreach (WandInit mapWnd in mapWand) //identify the wand for any wands of the same type on the map
                    {
                        if (usedWand.wnd_name == mapWnd.wnd_name) { mapWnd.wnd_known = true; }
                    }
                    foreach (WandInit hero_wnd in invWand) //identify the wand for any wands of the same type in the inventory
                    {
                        if (usedWand.wnd_name == hero_wnd.wnd_name) { hero_wnd.wnd_known = true; }
                    }
                    foreach (WandInit game_wnd in gameWand) //identify the wand for any wands of the same type in our global list
                    {
                        if (usedWand.wnd_name == game_wnd.wnd_name) { game_wnd.wnd_known = true; }
                    }
                    #endregion IdentifyWand
                }
                // Only an exact 0 removes the wand; its slot is then free, with name and
                // description cleared.
                if (usedWand.wnd_charges == 0)
                {
                    usedWand.wnd_alive = false;
                    usedWand.wnd_name = "";
                    usedWand.wnd_description = "";
                }
            }
            /// <summary>
            /// Needs at least 20 charges; below that nothing happens at all, not even monsterMove.
            /// When fired, every alive monster with a type under 666 dies, its experience goes to
            /// the hero, and the charges drop to 0.
            /// </summary>
            private void UseSphere(GameTime gameTime, WandInit usedSphere)
            {
                if (usedSphere.wnd_charges >= 20) //your sphere needs to be fully charged, needs to have 20 souls
                {
                    UpdateTicker(gameTime, "You have unleashed the power of the souls.");
                    Sound.sphereNoise.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    foreach (GameObjectInit monsterMap in monsters) //kill any earthbound souls on the level
                    {
                        if (monsterMap.obj_alive && monsterMap.obj_type < 666)
                        {
                            monsterMap.obj_alive = false;
                            ourHero.obj_experience = ourHero.obj_experience + monsterMap.obj_experience;
                            UpdateInGameMessage(gameTime, monsterMap.obj_experience.ToString() + " xp", monsterMap.obj_position, Color.LightGray, 0.8f);
                        }
                    }
                    {
                        bool foundIt = false;   //we'll be finding only one non-alive animation
                        foreach (Projectile mapProj in mapProjectile) //let's launch the light animation.
                        {
                            if (!foundIt && !mapProj.prj_alive)
                            {
                                foundIt = true;
                                mapProj.prj_alive = true;
                                mapProj.prj_name = "light";
                                mapProj.prj_position = ourHero.obj_position;
                                mapProj.prj_frameCount = 3;
                                mapProj.prj_interval = 200;
                                mapProj.prj_sprite = Content.Load<Texture2D>(@"projectiles\light");
                            }
                        }
                        usedSphere.wnd_charges = 0;  //all gone
                    }
                }
            }

            /// <summary>
            /// Heals when below max hit points or poisoned; either way a charge is spent and
            /// monsters move. The heal is capped at the missing hit points: max 20, health 17 and a
            /// roll of 8 heal 3. When poisoned at full health the gain is 0, but the poison is
            /// still cured.
            /// </summary>
            private void ReadtheBook(GameTime gameTime, WandInit bookofHealing)
            {
                if (ourHero.obj_health < maxHitPoints || ourHero.obj_poisoned)
                {
                    // Next(0, 7) gives 0 to 6, so with the 4 added the roll is 4 to 10.
                    double randomGen = random.Next(0, 7) + 4;
                    int gainHealth = (int)MathHelper.Min((float)randomGen,(float)(maxHitPoints-ourHero.obj_health));
                    UpdateInGameMessage(gameTime, "Be Healed!", ourHero.obj_position, Color.LightGreen,0.75f);
                    UpdateTicker(gameTime, ticker);
                    ourHero.obj_health = ourHero.obj_health + gainHealth;
                    UpdateInGameMessage(gameTime,"+" + gainHealth.ToString(), new Vector2(ourHero.obj_position.X,ourHero.obj_position.Y+1),Color.LightGreen,1.0f);
                    
                    ourHero.obj_poisoned = false;   //reading the book also negates poison

                    Sound.healing.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    ourHero.obj_behavior = "healing";
                    ourHero.obj_currentframe = 0;
                    ourHero.obj_interval = 400;

                    // Swaps the hero sprite for the healing animation, matching the behaviour and
                    // frame settings above.
                    ourHero.obj_sprite = Content.Load<Texture2D>(@"hero\natare_healing");
                }
                else
                {
                    ticker = "You read from the book, but it can do nothing for";
                    UpdateTicker(gameTime, ticker);
                    OnScreenMessage.StartMessage(ticker,"High");
                    ticker = "you at this time.";
                    UpdateTicker(gameTime, ticker);
                    OnScreenMessage.StartMessage(ticker,"High");
                    Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                }
                bookofHealing.wnd_charges--;  //one page is ripped out each time
                monsterMove = 1;             //set off the monsters
            }

            /// <summary>
            /// Clears rng_worn on every inventory ring, then undoes only the removed ring's effect
            /// by matching its exact name. An unmatched name just leaves the ring marked not worn.
            /// </summary>
            private void RemoveRing(GameTime gameTime, RingInit removeRing)    //there can be only one worn ring
            {
                foreach (RingInit sceneRing in invRing) //if another ring is worn, take it off first
                {
                    sceneRing.rng_worn = false;
                }
                switch(removeRing.rng_name)   
                {
                    case "Ring of Health":
                        maxHitPoints = maxHitPoints - 5;  //taking off the ring reduces the max hit points
                        // Health drops by 5 but not below 1: health 4 becomes 1, health 12 becomes
                        // 7.
                        ourHero.obj_health = (int)MathHelper.Max(1,(float)(ourHero.obj_health - 5)); //no mortal wounds - hit points stay at least 1
                        ticker = "You have lost 5 hit points.";
                        UpdateTicker(gameTime, ticker);
                        break;
                    case "Ring of Harm":
                        maxHitPoints = maxHitPoints + 5; //taking off the ring increases the max hit points
                        ourHero.obj_health = ourHero.obj_health + 5; //restore the max hit points
                        ticker = "You have gained 5 hit points.";
                        UpdateTicker(gameTime, ticker);
                        break;
                    case "Ring of Strength":
                        maxStrength = maxStrength - 1; //taking off the ring reduces the max strength
                        ourHero.obj_strength = ourHero.obj_strength - 1;
                        ticker = "You feel weaker.";
                        UpdateTicker(gameTime, ticker);
                        break;
                    case "Ring of Weakness":
                        maxStrength = maxStrength + 1; //taking off the ring increases the max strength
                        ourHero.obj_strength = ourHero.obj_strength + 1;
                        ticker = "You feel your strength return.";
                        UpdateTicker(gameTime, ticker);
                        break;
                    case "Ring of Slumber":
                        // The remaining rings share obj_special, so removing any of them sets it
                        // back to empty.
                        ourHero.obj_special = "";       //can't get bugdy with the ring any more
                        ticker = "You have removed the ring of slumber.";
                        UpdateTicker(gameTime, ticker);
                        break;
                    case "Ring of Wounds":
                        ourHero.obj_special = "";
                        ticker = "You have removed the ring of wounds.";
                        UpdateTicker(gameTime, ticker);
                        break;
                    case "Ring of Resist Poison":
                        ourHero.obj_special = "";
                        ticker = "You have removed the ring of resist poison.";
                        UpdateTicker(gameTime, ticker);
                        break;
                    case "Ring of Resist Fire":
                        ourHero.obj_special = "";
                        ticker = "You have removed the ring of resist fire.";
                        UpdateTicker(gameTime, ticker);
                        break;
                    case "Ring of Healing":
                        ourHero.obj_special = "";
                        ticker = "You have removed the ring of healing.";
                        UpdateTicker(gameTime, ticker);
                        break;
                    case "Ring of Second Sight":
                        ourHero.obj_special = "";
                        ticker = "You have removed the ring of second sight.";
                        UpdateTicker(gameTime, ticker);
                        break;
                    case "Ring of Slowing":
                        ourHero.obj_special = "";
                        ticker = "You have removed the ring of slowing.";
                        UpdateTicker(gameTime, ticker);
                        break;
                    case "Ring of Haste":
                        ourHero.obj_special = "";
                        ticker = "You have removed the ring of haste.";
                        UpdateTicker(gameTime, ticker);
                        break;
                }
                removeRing.rng_worn = false;
            }

            /// <summary>
            /// Puts every inventory weapon away, then copies the chosen weapon's fields into the
            /// hero's own weapon object rather than sharing the inventory object. obj_weaponHeld
            /// mirrors wpn_type.
            /// </summary>
            private void EquipWeapon(GameTime gameTime, WeaponInit equipWeapon)//there can be only one held weapon
            {
                foreach (WeaponInit inv_Wpn in invWeapon) //if another weapon is held, put it away
                {
                    if (inv_Wpn.wpn_equiped) { inv_Wpn.wpn_equiped = false; }
                }
                ourHero.obj_Weapon.wpn_known = true; //insures the current weapon will stay known in the future "known" section
                equipWeapon.wpn_known = true;
                equipWeapon.wpn_equiped = true;
                ourHero.obj_Weapon.wpn_cursed = equipWeapon.wpn_cursed;
                ourHero.obj_Weapon.wpn_type = equipWeapon.wpn_type;
                ourHero.obj_weaponHeld = equipWeapon.wpn_type;
                ourHero.obj_Weapon.wpn_name = equipWeapon.wpn_name;
                ourHero.obj_Weapon.wpn_damageDie = equipWeapon.wpn_damageDie;
                ourHero.obj_Weapon.wpn_numberDie = equipWeapon.wpn_numberDie;
                ourHero.obj_Weapon.wpn_hitModifier = equipWeapon.wpn_hitModifier;
                ourHero.obj_Weapon.wpn_damModifier = equipWeapon.wpn_damModifier;
                ourHero.obj_Weapon.wpn_alive = true;    //just in case ...
                ourHero.obj_Weapon.wpn_sprite = equipWeapon.wpn_sprite;
                ourHero.obj_Weapon.wpn_snd_hit = equipWeapon.wpn_snd_hit;
                ourHero.obj_Weapon.wpn_ammoName = equipWeapon.wpn_ammoName;
                ourHero.obj_Weapon.wpn_ammo = equipWeapon.wpn_ammo;
                ourHero.obj_Weapon.wpn_range = equipWeapon.wpn_range;
                ticker = "You are weilding a " + equipWeapon.wpn_name + ".";
                UpdateTicker(gameTime, ticker);
            }

            private void UnEquipWeapon(GameTime gameTime, WeaponInit unequipWeapon) //give the Hero his bare hands back
            {
                // Replaces the hero's weapon object with a fresh bare-hands one matching
                // InitGame's starting weapon: named "fist", one 2-sided die, no range or ammo.
                ourHero.obj_weaponHeld = 0;
                unequipWeapon.wpn_equiped = false;
                ourHero.obj_Weapon = new WeaponInit(
                    Content.Load<Texture2D>(@"weapons\dagger"));
                ourHero.obj_Weapon.wpn_snd_hit = Content.Load<SoundEffect>(@"Sounds\weapons\punch");
                ourHero.obj_Weapon.wpn_damageDie = 2; //just a dagger
                ourHero.obj_Weapon.wpn_numberDie = 1;
                ourHero.obj_Weapon.wpn_range = 0;
                ourHero.obj_Weapon.wpn_ammo = 0;
                ourHero.obj_Weapon.wpn_ammoName = "none";
                ourHero.obj_Weapon.wpn_cursed = false;
                ourHero.obj_Weapon.wpn_damModifier = 0;
                ourHero.obj_Weapon.wpn_hitModifier = 0;
                ourHero.obj_Weapon.wpn_known = true;
                ourHero.obj_Weapon.wpn_name = "fist"; //name the blank object same as unarmed for great justice
                ourHero.obj_Weapon.wpn_type = 0;
                ticker = "You are no longer weilding the " + unequipWeapon.wpn_name + ".";
                UpdateTicker(gameTime,ticker);
            }

            /// <summary>
            /// Same pattern as EquipWeapon: every piece is taken off, then the chosen piece's
            /// fields are copied into the hero's own armour object. obj_armourWorn mirrors
            /// arm_type.
            /// </summary>
            private void EquipArmour(GameTime gameTime, ArmourInit equipArmour) //there can be only one worn armour
            {
                foreach (ArmourInit inv_Arm in invArmour) //if another piece of armour is worn, take it off first
                {
                    if (inv_Arm.arm_equiped) { inv_Arm.arm_equiped = false; }
                }
                ourHero.obj_Armour.arm_known = true; //insures the current armour will stay known in the future "known" section
                equipArmour.arm_known = true;
                equipArmour.arm_equiped = true;
                ourHero.obj_Armour.arm_cursed = equipArmour.arm_cursed;
                ourHero.obj_Armour.arm_type = equipArmour.arm_type;
                ourHero.obj_armourWorn = equipArmour.arm_type;
                ourHero.obj_Armour.arm_name = equipArmour.arm_name;
                ourHero.obj_Armour.arm_basemod = equipArmour.arm_basemod;
                ourHero.obj_Armour.arm_modifier = equipArmour.arm_modifier;
                ourHero.obj_Armour.arm_alive = true;    //just in case ...
                ourHero.obj_Armour.arm_sprite = equipArmour.arm_sprite;
                ticker = "You are wearing " + equipArmour.arm_name + ".";
                UpdateTicker(gameTime, ticker);
            }

            private void UnEquipArmour(GameTime gameTime, ArmourInit unequipArmour) //leave the Hero without armour
            {
                // A fresh object with the same values InitGame starts with: name "None", base 0.
                ourHero.obj_armourWorn = 0;
                unequipArmour.arm_equiped = false;
                ourHero.obj_Armour = new ArmourInit(
                    Content.Load<Texture2D>(@"armour\leather")); //we need to have a sprite in the creation, so I use leather - but it doesn't show when we undress
                ourHero.obj_Armour.arm_basemod = 0;
                ourHero.obj_Armour.arm_cursed = false;
                ourHero.obj_Armour.arm_modifier = 0;
                ourHero.obj_Armour.arm_known = true;
                ourHero.obj_Armour.arm_name = "None";
                ourHero.obj_Armour.arm_type = 0;
                ticker = "You have removed the " + unequipArmour.arm_name + ".";
                UpdateTicker(gameTime, ticker);
            }

            //takes the given item and either identifies it for just the one, or for all matching ones of the dungeon level
            private void ProcessIdentify(GameTime gameTime)     //full identify on whatever is in the current area
            {
                // InvPage picks the item kind: 1 potions, 2 scrolls, 3 rings, 4 wands, 5 weapons,
                // 6 armour. InvSlot must lie within the five slots InitGame resets. Any other page
                // leaves identify unchanged.
                if (HUD_Inventory.InvPage == 1) //we need to find the exact item chosen, and only identify that one
                {
                    if (invPotion[HUD_Inventory.InvSlot].ptn_alive == true) //makes sure it isn't an empty spot
                    {
                        invPotion[HUD_Inventory.InvSlot].ptn_known = true;
                        ticker = "You identified the " + invPotion[HUD_Inventory.InvSlot].ptn_description;
                        OnScreenMessage.StartMessage("You identified the " + invPotion[HUD_Inventory.InvSlot].ptn_description,"High");
                        Sound.sparklySound.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        UpdateTicker(gameTime, ticker);
                        // Potions and scrolls are matched by type in the map and game sets. Rings
                        // are matched by name and wands by type, and those two also cover the
                        // inventory.
                        foreach (PotionInit map_ptn in mapPotion) //identify all potions of the same type on the map
                        {
                            if (invPotion[HUD_Inventory.InvSlot].ptn_type == map_ptn.ptn_type) { map_ptn.ptn_known = true; }
                        }
                        foreach (PotionInit game_ptn in gamePotion) //idenify all potions of the same type in the game set
                        {
                            if (invPotion[HUD_Inventory.InvSlot].ptn_type == game_ptn.ptn_type) { game_ptn.ptn_known = true; }
                        }
                        identify = false; //insures the player sees the inventory update, but can't identify other potions with this action (twice?)
                    }
                    else //there was nothing to identify in this location
                    {
                        UpdateTicker(gameTime, "There was nothing to identify.");
                        OnScreenMessage.StartMessage(ticker,"High");
                        identify = false; //insures the player sees the inventory update, but can't identify other potions with this action (twice?)
                    }
                }
                if (HUD_Inventory.InvPage == 2) //we need to find the exact scroll chosen, and only identify that one
                {
                    if (invScroll[HUD_Inventory.InvSlot].scr_alive == true) //makes sure it isn't an empty spot
                    {
                        invScroll[HUD_Inventory.InvSlot].scr_known = true;
                        UpdateTicker(gameTime, "You identified the " + invScroll[HUD_Inventory.InvSlot].scr_name);
                        OnScreenMessage.StartMessage("You identified the " + invScroll[HUD_Inventory.InvSlot].scr_name,"High");
                        Sound.sparklySound.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        foreach (ScrollInit map_scr in mapScroll) //identify all scroll of the same type on the map
                        {
                            if (invScroll[HUD_Inventory.InvSlot].scr_type == map_scr.scr_type) { map_scr.scr_known = true; }
                        }
                        foreach (ScrollInit game_scr in gameScroll) //idenify all scrolls of the same type in the game set
                        {
                            if (invScroll[HUD_Inventory.InvSlot].scr_type == game_scr.scr_type) { game_scr.scr_known = true; }
                        }
                        identify = false; //insures the player sees the inventory update, but can't identify other scroll with this action (twice?)
                    }
                    else //there was nothing to identify in this location
                    {
                        UpdateTicker(gameTime, "There was nothing to identify.");
                        OnScreenMessage.StartMessage(ticker,"High");
                        identify = false; //insures the player sees the inventory update, but can't identify other scroll with this action (twice?)
                    }
                }
                if (HUD_Inventory.InvPage == 5) //we need to find the exact weapon chosen, and only identify that one
                {
                    // Weapons and armour are identified one item at a time; no other copy is
                    // touched.
                    if (invWeapon[HUD_Inventory.InvSlot].wpn_alive == true) //makes sure it isn't an empty spot
                    {
                        invWeapon[HUD_Inventory.InvSlot].wpn_known = true;
                        UpdateTicker(gameTime, "You identified the " + invWeapon[HUD_Inventory.InvSlot].wpn_name);
                        OnScreenMessage.StartMessage("You identified the " + invWeapon[HUD_Inventory.InvSlot].wpn_name,"High");
                        Sound.sparklySound.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        identify = false; //insures the player sees the inventory update, but can't identify other weapon with this action (twice?)
                    }
                    else //there was nothing to identify in this location
                    {
                        UpdateTicker(gameTime, "There was nothing to identify.");
                        OnScreenMessage.StartMessage(ticker,"High");
                        identify = false; //insures the player sees the inventory update, but can't identify other weapons with this action (twice?)
                    }
                }
                if (HUD_Inventory.InvPage == 6) //we need to find the exact armour chosen, and only identify that one
                {
                    if (invArmour[HUD_Inventory.InvSlot].arm_alive == true) //makes sure it isn't an empty spot
                    {
                        invArmour[HUD_Inventory.InvSlot].arm_known = true;
                        UpdateTicker(gameTime, "You identified the " + invArmour[HUD_Inventory.InvSlot].arm_name);
                        OnScreenMessage.StartMessage("You identified the " + invArmour[HUD_Inventory.InvSlot].arm_name,"High");
                        Sound.sparklySound.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        identify = false; //insures the player sees the inventory update, but can't identify other armour with this action (twice?)
                    }
                    else //there was nothing to identify in this location
                    {
                        UpdateTicker(gameTime, "There was nothing to identify.");
                        OnScreenMessage.StartMessage(ticker,"High");
                        identify = false; //insures the player sees the inventory update, but can't identify other armour with this action (twice?)
                    }
                }
                if (HUD_Inventory.InvPage == 3) //we need to find the exact ring chosen, and only identify that one
                {
                    if (invRing[HUD_Inventory.InvSlot].rng_alive == true) //makes sure it isn't an empty spot
                    {
                        invRing[HUD_Inventory.InvSlot].rng_known = true;
                        UpdateTicker(gameTime, "You identified the " + invRing[HUD_Inventory.InvSlot].rng_name);
                        OnScreenMessage.StartMessage("You identified the " + invRing[HUD_Inventory.InvSlot].rng_name,"High");
                        Sound.sparklySound.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        foreach (RingInit map_rng in mapRing) //identify all rings of the same type on the map
                        {
                            if (invRing[HUD_Inventory.InvSlot].rng_name == map_rng.rng_name) { map_rng.rng_known = true; }
                        }
                        foreach (RingInit inv_rng in invRing) //idenify all rings of the same type in the inventory
                        {
                            if (invRing[HUD_Inventory.InvSlot].rng_name == inv_rng.rng_name) { inv_rng.rng_known = true; }
                        }
                        foreach (RingInit game_rng in gameRing) //idenitfy all rings of the same type in the general set
                        {
                            if (invRing[HUD_Inventory.InvSlot].rng_name == game_rng.rng_name) { game_rng.rng_known = true; }
                        }
                        identify = false; //insures the player sees the inventory update, but can't identify other rings with this action (twice?)
                    }
                    else //there was nothing to identify in this location
                    {
                        UpdateTicker(gameTime, "There was nothing to identify.");
                        OnScreenMessage.StartMessage(ticker,"High");
                        identify = false; //insures the player sees the inventory update, but can't identify other rings with this action (twice?)
                    }
                }
                if (HUD_Inventory.InvPage == 4) //we need to find the exact wand chosen, and only identify that one
                {
                    if (invWand[HUD_Inventory.InvSlot].wnd_alive == true) //makes sure it isn't an empty spot
                    {
                        invWand[HUD_Inventory.InvSlot].wnd_known = true;
                        UpdateTicker(gameTime, "You identified the " + invWand[HUD_Inventory.InvSlot].wnd_name);
                        OnScreenMessage.StartMessage("You identified the " + invWand[HUD_Inventory.InvSlot].wnd_name,"High");
                        Sound.sparklySound.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        foreach (WandInit map_wnd in mapWand) //identify all wands of the same type on the map
                        {
                            if (invWand[HUD_Inventory.InvSlot].wnd_type == map_wnd.wnd_type) { map_wnd.wnd_known = true; }
                        }
                        foreach (WandInit hero_wnd in invWand) //idenify all wands of the same type in the inventory
                        {
                            if (invWand[HUD_Inventory.InvSlot].wnd_type == hero_wnd.wnd_type) { hero_wnd.wnd_known = true; }
                        }
                        foreach (WandInit game_wnd in gameWand) //idenitfy all wands of the same type in the set
                        {
                            if (invWand[HUD_Inventory.InvSlot].wnd_type == game_wnd.wnd_type) { game_wnd.wnd_known = true; }
                        }
                        identify = false; //insures the player sees the inventory update, but can't identify other wands with this action (twice?)
                    }
                    else //there was nothing to identify in this location
                    {
                        UpdateTicker(gameTime, "There was nothing to identify.");
                        OnScreenMessage.StartMessage(ticker,"High");
                        identify = false; //insures the player sees the inventory update, but can't identify other wands with this action (twice?)
                    }
                }
            }
        #endregion Inventory
    }
}
