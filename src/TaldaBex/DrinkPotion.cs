/*
 * Applies the effect of drinking one potion to the hero, then uses up one dose and, if the effect
 * took hold, identifies that potion type everywhere it appears. The switch picks the effect by the
 * potion's description, and most cases first check whether the effect can apply at all, such as
 * the hero being below full health or not already poisoned. Results are written straight into
 * shared static game state: ourHero, maxStrength, lastScore, the inventory panel status and the
 * gamePotion and mapPotion lists. Each applied effect reports itself through the ticker and an
 * on-screen message, and the healing and harm cases also float a number over the hero.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using TaldaBex.HUD;
namespace TaldaBex
{
    public partial class Deeper : Game
    {
//*********** Potions Start *************
//Methods
        public static void DrinkPotion(GameTime gameTime, PotionInit drinkPotion)
        {
            // Stays false when the chosen case's check fails or when the description matches no
            // case; the potion is then still consumed but not identified, and the player gets a
            // random taste message instead.
            bool knownPotion = false;
            monsterMove = 1; //Gives monsters a Free Round
            switch (drinkPotion.ptn_description)
            {
                case "Grape Juice":
                    if (ourHero.obj_health < maxHitPoints)
                    {
                        int grapeHealth = 0;
                        // Each hero level adds random.Next(1, 4) + 1, which is 2 to 4 because the
                        // upper bound is exclusive; a level 3 hero heals 6 to 12 before capping,
                        // and a hero level of 0 rolls nothing.
                        for (int d = 0; d < heroLevel; d++)
                        {
                            grapeHealth = grapeHealth + random.Next(1, 4) + 1;
                        }
                        knownPotion = true;
                        // Caps the heal at the missing hit points, so health never passes
                        // maxHitPoints; a roll of 10 with 45 of 50 health heals only 5, and the
                        // displayed and ticker numbers use the capped value.
                        grapeHealth = (int)MathHelper.Min(grapeHealth, maxHitPoints - ourHero.obj_health);
                        ticker = "You have healed " + grapeHealth.ToString() + " hit points.";
                        UpdateInGameMessage(gameTime, "+" + grapeHealth.ToString(), ourHero.obj_position, Color.Lavender, 1.0f);
                        OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        ourHero.obj_health = ourHero.obj_health + grapeHealth;
                        Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    }
                    break;
                case "Lt Healing":
                    if (ourHero.obj_health < maxHitPoints)
                    {
                        int ltHealth = 0;
                        for (int l = 0; l < heroLevel; l++)
                        {
                            // Same scheme as Grape Juice with a larger die: random.Next(1, 7) + 1
                            // gives 2 to 7 per hero level before the cap.
                            ltHealth = ltHealth + random.Next(1, 7) + 1;
                        }
                        knownPotion = true;
                        ltHealth = (int)MathHelper.Min(ltHealth, maxHitPoints - ourHero.obj_health);
                        ticker = "You have healed " + ltHealth.ToString() + " hit points.";
                        UpdateInGameMessage(gameTime, "+" + ltHealth.ToString(), ourHero.obj_position, Color.LightGreen, 1.0f);
                        OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        ourHero.obj_health = ourHero.obj_health + ltHealth;
                        Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    }
                    break;
                case "Hlth Restore":
                    if (ourHero.obj_health < maxHitPoints)
                    {
                        knownPotion = true;
                        ticker = "You are now fully healed.";
                        // The floating number is the missing health, so it must be computed before
                        // health is set to the maximum below.
                        UpdateInGameMessage(gameTime, "+" + (maxHitPoints - ourHero.obj_health).ToString(),
                            ourHero.obj_position, Color.LightGreen, 1.0f);
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ourHero.obj_health = maxHitPoints;
                        Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    }
                    break;
                case "Poison":
                    // Drinking Poison while already poisoned has no effect and leaves the potion
                    // unidentified.
                    if (!ourHero.obj_poisoned)
                    {
                        knownPotion = true;
                        ticker = "You have poisoned yourself!";
                        UpdateTicker(gameTime, ticker);
                        // The single point of damage can take health to zero or below, which the
                        // death check after the panel update catches.
                        ourHero.obj_health = ourHero.obj_health - 1;
                        ticker = "Poison does 1 HP of damage.";
                        OnScreenMessage.StartMessage(ticker, "High");
                        Sound.choking.Play(option.opt_soundVolume / 2, 0.0f, 0.0f);
                        UpdateTicker(gameTime, ticker);
                        ourHero.obj_poisoned = true;
                        // Sets the inventory panel status to "Down" unless it is "Closed".
                        if (HUD_Inventory.InvStatus != "Closed")
                        {
                            HUD_Inventory.InvStatus = "Down";
                        }
                        if (ourHero.obj_health <= 0)
                        {
                            // Only the death record in lastScore is filled here, with the name,
                            // dungeon level and gold for the score screen.
                            lastScore.deathNote = ourHero.obj_name + " died from poison on level " +
                                level.ToString() + " with " + heroGold + " gold.";
                            lastScore.deathGold = heroGold;
                            lastScore.deathLevel = level;
                            if (HUD_Inventory.InvStatus != "Closed")
                            {
                                HUD_Inventory.InvStatus = "Down";
                            }
                        }
                    }
                    break;
                case "Cure Poison":
                    // Only takes effect when the hero is poisoned, so drinking it while healthy
                    // gives the taste message and leaves it unknown.
                    if (ourHero.obj_poisoned)
                    {
                        knownPotion = true;
                        ticker = "You have cured your poison.";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ourHero.obj_poisoned = false;
                        Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    }
                    break;
                
                case "Restore STR":
                    // Raises current strength by one point per potion, but only while it is below
                    // maxStrength, so it cannot exceed the current maximum.
                    if (ourHero.obj_strength < maxStrength)
                    {
                        knownPotion = true;
                        ticker = "You no longer feel so weak.";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ourHero.obj_strength = ourHero.obj_strength + 1;
                        Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    }
                    break;
                case "Increase STR":
                    bool amuAdd = false;
                    // Scans every ring in invRing for a worn Amulet of Strength; the flag only
                    // matters when maxStrength is exactly 18.
                    foreach (RingInit d in invRing)
                    {
                        if (d.rng_name == "Amulet of Strength" && d.rng_worn)
                        {
                            amuAdd = true;
                        }
                    }
                    // Allowed when maxStrength is under 18, or exactly 18 with the amulet worn;
                    // with the amulet, 18 rises to 19, and at 19 further potions have no effect.
                    if (!(maxStrength >= 18) || (maxStrength == 18 && amuAdd))
                    {
                        knownPotion = true;
                        ticker = "You feel stronger.";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ourHero.obj_strength = ourHero.obj_strength + 1;
                        // Both current and maximum strength go up, so a later Restore STR can
                        // refill up to the new maximum.
                        maxStrength = maxStrength + 1;
                        Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    }
                    break;
                case "Weaken":
                    // Weaken has no precondition, so drinking it always identifies it and lowers
                    // strength by one.
                    knownPotion = true;
                    ticker = "You feel weaker.";
                    Sound.choking.Play(option.opt_soundVolume / 2, 0.0f, 0.0f);
                    UpdateTicker(gameTime, ticker);
                    OnScreenMessage.StartMessage(ticker, "High");
                    ourHero.obj_strength = ourHero.obj_strength - 1;
                    break;
                case "Harm":
                    int harmPts = 0;
                    knownPotion = true;
                    // random.Next(1, 10) gives 1 to 9 points of damage; Harm has no precondition
                    // and always identifies.
                    harmPts = random.Next(1, 10);
                    Sound.choking.Play(option.opt_soundVolume / 2, 0.0f, 0.0f);
                    ticker = "The potion causes " + harmPts.ToString() + " hit points of damage.";
                    UpdateInGameMessage(gameTime, "-" + harmPts.ToString(), ourHero.obj_position, Color.Red, 1.0f);
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    ourHero.obj_health = ourHero.obj_health - harmPts;
                    // Same death record as Poison but with a different note; the panel status is
                    // also set to "Down" unless it is "Closed".
                    if (ourHero.obj_health <= 0)
                    {
                        lastScore.deathNote = ourHero.obj_name + " shouldn't have drank a strange liquid on level " + 
                            level.ToString() + " with " + heroGold + " gold.";
                        lastScore.deathGold = heroGold;
                        lastScore.deathLevel = level;
                        if (HUD_Inventory.InvStatus != "Closed")
                        {
                            HUD_Inventory.InvStatus = "Down";
                        }
                    }
                    break;
                case "Blinding":
                    // Only takes effect if the hero can still see; a second Blinding potion while
                    // blind stays unidentified.
                    if (!ourHero.obj_blind)
                    {
                        knownPotion = true;
                        Sound.choking.Play(option.opt_soundVolume / 2, 0.0f, 0.0f);
                        ticker = "You can't see!";
                        OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        ourHero.obj_blind = true;
                    }
                    break;
                case "Sleep":
                    // Only takes effect on an awake hero; unlike most cases it also sets the
                    // inventory panel status to "Down" unless it is "Closed".
                    if (ourHero.obj_awake)
                    {
                        knownPotion = true;
                        ticker = "You are asleep.";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ourHero.obj_awake = false;
                        if (HUD_Inventory.InvStatus != "Closed")
                        {
                            HUD_Inventory.InvStatus = "Down";
                        }
                        Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    }
                    break;
            }
 
        //Decrement Potion Then check to  kill if empty and identfy if needed
            drinkPotion.ptn_quantity = drinkPotion.ptn_quantity - 1;
            // One dose is used whether or not the effect applied; a potion holding 1 reaches 0
            // here and is marked not alive.
            if (drinkPotion.ptn_quantity == 0)
            {
                drinkPotion.ptn_alive = false;
            }
            if (knownPotion)
            {
                // The drunk potion is marked known directly, then every potion of the same
                // ptn_type in the world and map lists is marked too, so other copies show as
                // identified.
                drinkPotion.ptn_known = true;
                // Only the first maxPotionTypesinWorld entries of gamePotion are checked.
                for (int f = 0; f < maxPotionTypesinWorld; f = f + 1)
                {
                    if (gamePotion[f].ptn_type == drinkPotion.ptn_type)
                    {
                        gamePotion[f].ptn_known = true;
                    }
                }
                // Only the first maxItemByType entries of mapPotion are checked.
                for (int f = 0; f < maxItemByType; f = f + 1)
                {
                    if (mapPotion[f].ptn_type == drinkPotion.ptn_type)
                    {
                        mapPotion[f].ptn_known = true;
                    }
                }
            }
            else
            {
                // Applied effects play their own sound inside their case, so the gulp is played
                // here only for the unidentified path.
                Sound.gulping.Play(option.opt_soundVolume, 0.0f, 0.0f);
                ticker = "The potion tastes ";
                // random.Next(0, 10) yields 0 to 9, and each value has its own case below, so the
                // sentence always gets an ending.
                int tasteRand = random.Next(0, 10);
                switch (tasteRand)
                {
                    case 0:
                        ticker = ticker + "terrible!";
                        break;
                    case 1:
                        ticker = ticker + "wonderful.";
                        break;
                    case 2:
                        ticker = ticker + "like decaying skunk!";
                        break;
                    case 3:
                        ticker = ticker + "like citrus.";
                        break;
                    case 4:
                        ticker = ticker + "aweful.";
                        break;
                    case 5:
                        ticker = ticker + "like nothing at all.";
                        break;
                    case 6:
                        ticker = ticker + "like it was rolled in dirt.";
                        break;
                    case 7:
                        ticker = ticker + "like heaven in a bottle.";
                        break;
                    case 8:
                        ticker = ticker + "ok.";
                        break;
                    case 9:
                        ticker = ticker + "like fresh squeezed lime juice.";
                        break;
                }
                UpdateTicker(gameTime, ticker);
                OnScreenMessage.StartMessage(ticker, "High");
            }
        }
//*********** Potions End**************
    }
}
