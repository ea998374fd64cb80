/*
 * Applies the effect of a drunk potion to the hero, choosing the effect by matching the potion's
 * description string, and then uses up one dose. Most effects fire only when they can change
 * something, such as healing a hero below max health. When an effect does apply, it sets a local
 * flag that marks the potion type as known on the drunk item, in the world potion table and among
 * map potions. If no effect applied, the player gets a random taste message and the type stays
 * unknown. Shared state touched includes ticker, monsterMove, hero stats, maxStrength, lastScore
 * and the inventory HUD status.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using DungeonDeeper.HUD;

namespace DungeonDeeper
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The potion passed in is changed directly: its quantity, alive flag and known flag. A
        /// description that matches no case falls through the switch with no effect and is handled
        /// like an effect that could not apply.
        /// </summary>
        private void DrinkPotion(GameTime gameTime, PotionInit drinkPotion)
        {
            // This is set only by an effect that actually happened, and it decides below whether
            // the potion type becomes identified.
            bool knowPotion = false;
            // monsterMove is set to 1 on every drink, whether or not an effect applies.
            monsterMove = 1;
            switch (drinkPotion.ptn_description)
            {
                case "Lt Healing":
                    {
                        if (ourHero.obj_health < maxHitPoints) 
                        {
                            int healthGain = 0;
                            int hpToRoll = 0;
                            // One roll is made per hero level. Each roll is random.Next(1,7)+1,
                            // which gives 2 to 7 because the upper bound is exclusive. A level 3
                            // hero therefore rolls 6 to 21 before the cap.
                            while (hpToRoll < heroLevel)
                            {
                                healthGain += random.Next(1,7) + 1;
                                hpToRoll++;
                            }
                            knowPotion = true;
                            // The gain is capped at the missing health so the message shows the
                            // amount really healed. For example, with 20 max, 15 current and a
                            // roll of 9, the gain becomes 5.
                            healthGain = (int)MathHelper.Min((float)healthGain, (float)(maxHitPoints - ourHero.obj_health));
                            ticker = "You have healed " + healthGain + " hit points.";
                            UpdateInGameMessage(gameTime, "+" + healthGain, ourHero.obj_position, Color.LightGreen, 1);
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                            ourHero.obj_health = ourHero.obj_health + healthGain;
                            Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        }
                        break;
                    }
                case "Hlth Restore":
                    {
                        if (ourHero.obj_health < maxHitPoints)
                        {
                            knowPotion = true;
                            ticker = "You are now fully healed.";
                            // The shown amount is computed before health is set to max. If the
                            // order were swapped, the difference would always be zero.
                            UpdateInGameMessage(gameTime,"+" +(maxHitPoints - ourHero.obj_health).ToString(),ourHero.obj_position, Color.LightGreen, 1);
                            UpdateTicker(gameTime, ticker);
                            OnScreenMessage.StartMessage(ticker, "High");
                            ourHero.obj_health = maxHitPoints;
                            Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        }
                        break;
                    }
                case "Poison":
                    {
                        // Only a hero who is not yet poisoned is affected, so drinking Poison
                        // while poisoned does nothing and leaves the potion unidentified.
                        if (!ourHero.obj_poisoned)
                        {
                            knowPotion = true;
                            ticker = "You have poisoned yourself!";
                            UpdateTicker(gameTime, ticker);
                            // The direct damage here is exactly 1 HP.
                            ourHero.obj_health--;
                            ticker = "Poison does 1 HP of damage.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            Sound.choking.Play(option.opt_soundVolume/2.0f, 0.0f, 0.0f);
                            UpdateTicker(gameTime, ticker);
                            ourHero.obj_poisoned = true;
                            // When the inventory panel is in any state other than "Closed", it is
                            // set to "Down".
                            if (HUD.HUD_Inventory.InvStatus != "Closed")
                                HUD.HUD_Inventory.InvStatus = "Down";
                            // On death this branch only fills in the score record; no other death
                            // handling happens in this method.
                            if (ourHero.obj_health <= 0)
                            {
                                lastScore.deathNote = String.Concat(ourHero.obj_name, " died from poison on level ", level, " with ", heroGold, " gold.");
                                lastScore.deathGold = heroGold;
                                lastScore.deathLevel = level;
                                if (HUD.HUD_Inventory.InvStatus != "Closed")
                                    HUD.HUD_Inventory.InvStatus = "Down";
                            }
                        }
                        break;
                    }
                case "Cure Poison":
                    {
                        if (ourHero.obj_poisoned)
                        {
                            knowPotion = true;
                            ticker = "You have cured your poison.";
                            UpdateTicker(gameTime, ticker);
                            OnScreenMessage.StartMessage(ticker, "High");
                            ourHero.obj_poisoned = false;
                            Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        }
                        break;
                    }
                case "Restore STR":
                    {
                        if (ourHero.obj_strength < maxStrength)
                        {
                            knowPotion = true;
                            ticker = "You no longer feel so weak.";
                            UpdateTicker(gameTime, ticker);
                            OnScreenMessage.StartMessage(ticker, "High");
                            ourHero.obj_strength++;
                            Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        }
                        break;
                    }
                case "Increase STR":
                    {
                        // All rings in invRing are scanned; a worn Ring of Strength allows max
                        // strength to go one step past 18.
                        bool ringOfStength = false;
                        foreach(RingInit r in invRing)
                        {
                            if (r.rng_name == "Ring of Strength" && r.rng_worn)
                                ringOfStength = true;
                        }
                        // Below 18 the cap rises freely, so 17 becomes 18. At exactly 18 it rises
                        // to 19 only with the worn ring. Above 18 the potion has no effect and
                        // stays unidentified.
                        if (maxStrength < 18 || (maxStrength == 18 && ringOfStength))
                        {
                            knowPotion = true;
                            ticker = "You feel stronger.";
                            UpdateTicker(gameTime, ticker);
                            OnScreenMessage.StartMessage(ticker, "High");
                            ourHero.obj_strength++;
                            // Current and max strength rise together, which keeps current strength
                            // within the bound that Restore STR checks.
                            maxStrength++;
                            Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        }
                        break;
                    }
                // This case has no condition, so it always takes effect and identifies the potion.
                // Strength is lowered with no lower bound checked here.
                case "Weaken":
                    knowPotion = true;
                    ticker = "You feel weaker.";
                    Sound.choking.Play(option.opt_soundVolume/2.0f, 0.0f, 0.0f);
                    UpdateTicker(gameTime, ticker);
                    OnScreenMessage.StartMessage(ticker, "High");
                    ourHero.obj_strength--;
                    break;
                case "Harm":
                    {
                        int harm = 0;
                        knowPotion = true;
                        // The exclusive upper bound makes the damage 1 to 9.
                        harm = random.Next(1,10);
                        Sound.choking.Play(option.opt_soundVolume/2.0f, 0.0f, 0.0f);
                        ticker = "The potion causes " + harm + " hit points of damage.";
                        UpdateInGameMessage(gameTime, "-" + harm, ourHero.obj_position, Color.Red, 1);
                        OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        ourHero.obj_health = ourHero.obj_health - harm;
                        // Death is only recorded here, with the same score fields as poison but a
                        // different note.
                        if (ourHero.obj_health <= 0)
                        {
                            lastScore.deathNote = String.Concat(ourHero.obj_name, " shouldn't have drank a strange liquid on level ", level, " with ", heroGold, " gold.");
                            lastScore.deathGold = heroGold;
                            lastScore.deathLevel = level;
                            if (HUD.HUD_Inventory.InvStatus != "Closed")
                                HUD.HUD_Inventory.InvStatus = "Down";
                        }
                        break;
                    }
                case "Blinding":
                    // An already blind hero is unaffected, so the potion stays unidentified.
                    if (!ourHero.obj_blind)
                    {
                        knowPotion = true;
                        Sound.choking.Play(option.opt_soundVolume/2.0f, 0.0f, 0.0f);
                        ticker = "You can't see!";
                        OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        ourHero.obj_blind = true;
                    }
                    break;
                case "Sleep":
                    // Only an awake hero falls asleep; obj_awake set to false means asleep.
                    if (ourHero.obj_awake)
                    {
                        knowPotion = true;
                        ticker = "You are asleep.";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ourHero.obj_awake = false;
                        if (HUD.HUD_Inventory.InvStatus != "Closed")
                            HUD.HUD_Inventory.InvStatus = "Down";
                        Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    }
                    break;
            }

            // A dose is used whether or not any effect applied.
            drinkPotion.ptn_quantity--;
            // The test is for exactly zero, so the item stops being alive when its last dose goes.
            if (drinkPotion.ptn_quantity == 0)
                drinkPotion.ptn_alive = false;
            if (knowPotion)
            {
                drinkPotion.ptn_known = true;
                // Identification spreads to every entry with the same ptn_type, in the first
                // maxPotionTypesinWorld entries of gamePotion and the first maxItemByType entries
                // of mapPotion, so other copies also show as known.
                for (int d = 0; d < maxPotionTypesinWorld; d++)
                {
                    if (gamePotion[d].ptn_type == drinkPotion.ptn_type)
                        gamePotion[d].ptn_known = true;
                }
                for (int e = 0; e < maxItemByType; e++)
                {
                    if (mapPotion[e].ptn_type == drinkPotion.ptn_type)
                        mapPotion[e].ptn_known = true;
                }
            }
            else
            {
                // Drinks that identify nothing still play the gulp sound here.
                Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                ticker = "The potion tastes ";
                // random.Next(0, 10) yields 0 to 9, and each value has a case, so a taste phrase
                // is always appended to the ticker.
                int randomTaste = random.Next(0, 10);
                switch (randomTaste)
                {
                    case 0:
                        ticker += "terrible!";
                        break;
                    case 1:
                        ticker += "wonderful.";
                        break;
                    case 2:
                        ticker += "like decaying skunk!";
                        break;
                    case 3:
                        ticker += "like citrus.";
                        break;
                    case 4:
                        ticker += "aweful.";
                        break;
                    case 5:
                        ticker += "like nothing at all.";
                        break;
                    case 6:
                        ticker += "like it was rolled in dirt.";
                        break;
                    case 7:
                        ticker += "like heaven in a bottle.";
                        break;
                    case 8:
                        ticker += "ok.";
                        break;
                    case 9:
                        ticker += "like fresh squeezed lime juice.";
                        break;
                }
                // The taste message goes to both the ticker and the on-screen message, just like
                // effect messages do.
                UpdateTicker(gameTime, ticker);
                OnScreenMessage.StartMessage(ticker, "High");
            }
        }
    }
}
