/*
 * Runs the in-game inventory panel. Input compares this frame's pad and keyboard with the previous
 * frame's to open or close the panel, change among six pages and five slots, and rebuild the
 * action prompts for the selected item. Update slides the panel between 90% and 25% of screen
 * height, nudges HUD_LevelInfo while sliding, and runs the timers for the colour pulse and the
 * prompt cross-fade. Draw renders everything from that shared static state. Initialize must run
 * first, LoadContent before any text is drawn or measured, and Draw only inside a Begin/End of
 * Deeper.spriteBatch.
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

namespace DungeonDeeper.HUD
{
    /// <summary>
    /// Every field and method is static, so the game has exactly one panel state at a time. The
    /// class reads HUD_ReadyItem's ready page and slot and writes HUD_LevelInfo.LvlStatus directly.
    /// </summary>
    class HUD_Inventory
    {
        /// <summary>
        /// Milliseconds gathered while the panel is in the Up or Down state. A slide step happens
        /// once this reaches 50.
        /// </summary>
        static float InvTimer;
        /// <summary>
        /// Top of the panel as a fraction of screen height: .9 when closed, .25 when open. Each
        /// slide step moves it by .02, and InvUpperLeft.Y is recomputed from it by multiplying by
        /// gameHeight.
        /// </summary>
        static float InvPosition;

        /// <summary>
        /// Set in LoadContent. Every DrawString here uses it, and so does parseName's measuring, so
        /// neither can run before LoadContent.
        /// </summary>
        public static SpriteFont InvFont;
        /// <summary>
        /// Pixel origin of the panel. X stays at 37% of screen width and Y follows the slide. Every
        /// rectangle and text position in Draw is an offset from this point, so changing it moves
        /// the whole panel as one block.
        /// </summary>
        static Vector2 InvUpperLeft;
        /// <summary>
        /// Angle in radians for the spinning cursed and enchanted badges drawn on ring, weapon and
        /// armour rows. It only advances while the panel is not Closed.
        /// </summary>
        static float InvRotation;
        /// <summary>
        /// Milliseconds since the last rotation tick. Ticks happen every 50 ms.
        /// </summary>
        static float InvRotationTimer;

        /// <summary>
        /// Panel state kept as a string: "Closed", "Up" (sliding open), "Open" or "Down" (sliding
        /// shut). Update and Draw compare against these exact spellings, so any other value leaves
        /// the slide switch doing nothing.
        /// </summary>
        public static string InvStatus;
        /// <summary>
        /// Fade value from 0 to 255: 255 while closed, 0 while open, stepped by 8 during a slide.
        /// Draw uses it as the title bar's alpha and 255 minus it as the page title's alpha, so one
        /// fades out as the other fades in.
        /// </summary>
        static int InvColor;

        /// <summary>
        /// Page in the range 1 to 6, in this order: potions, scrolls, rings, magic items, weapons,
        /// armour. Input wraps it at both ends, and both switches in Draw key on it.
        /// </summary>
        public static int InvPage;
        /// <summary>
        /// Selected row, 0 to 4. Input uses it as an array index into the page's items, so each
        /// inventory array passed in needs at least five entries.
        /// </summary>
        public static int InvSlot;

        /// <summary>
        /// Up to three action labels for the selected item. DrawActionButtons reads entry
        /// CurrentAction − 1 and entry PendingAction − 1.
        /// </summary>
        public static string[] ActionPrompt;
        /// <summary>
        /// How many ActionPrompt entries are live, from 0 to 3. Update's cycle wraps PendingAction
        /// within this count, and DrawActionButtons draws nothing when it is 0.
        /// </summary>
        static int ActionCount;
        /// <summary>
        /// One-based index of the prompt now shown; 0 means no hint is shown. Input sets it to 0
        /// for an empty slot and raises it to 1 when a usable item appears.
        /// </summary>
        public static int CurrentAction;
        /// <summary>
        /// One-based index of the prompt that fades in next. Update moves it to CurrentAction when
        /// a cross-fade finishes, then advances it.
        /// </summary>
        static int PendingAction;

        /// <summary>
        /// Milliseconds in the current hold (2500 ms) or fade step (5 ms) of the prompt cycle.
        /// </summary>
        static float ActionTimer;
        /// <summary>
        /// False during the hold period, true while cross-fading from CurrentAction to
        /// PendingAction.
        /// </summary>
        static bool ActionFading;
        /// <summary>
        /// Cross-fade progress from 0 to 255. The current prompt is drawn with alpha 255 minus it
        /// and the pending prompt with alpha equal to it.
        /// </summary>
        static int ActionColor;

        /// <summary>
        /// Milliseconds gathered toward the next step of the pulsing value below. Steps happen
        /// every 5 ms.
        /// </summary>
        static float BonusTimer;
        /// <summary>
        /// Value that bounces between −100 and 355, one unit per step. It drives the arrow pulse
        /// and the damage/hit text swap in Draw.
        /// </summary>
        static int BonusNumber;
        /// <summary>
        /// Taken from BonusNumber each Update and used as a colour channel for the page arrows and
        /// the weapon modifier text.
        /// </summary>
        static int BonusColor;
        /// <summary>
        /// Direction of BonusNumber, +1 or −1, flipped at each end of its range.
        /// </summary>
        static int BonusColorStep;

        /// <summary>
        /// Puts the panel back to closed on page 1, slot 0, with blank prompts and every timer at
        /// zero. The closed values set here (.9 of height, InvColor 255) match the position Update
        /// uses for a closed panel.
        /// </summary>
        public static void Initialize()
        {
            InvTimer = 0;
            // Page 1 is the potion page and slot 0 the top row. Input keeps these within 1–6 and
            // 0–4 from here on.
            InvPage = 1;
            InvSlot = 0;
            InvStatus = "Closed";
            InvColor = 255;
            InvPosition = .9f;
            InvRotation = 0;
            // Placeholder only; Update sets the real position from the screen size on its first
            // call.
            InvUpperLeft = new Vector2(0,0);

            // CurrentAction starts at 1 while the prompts are empty. DrawActionButtons still shows
            // nothing until Input fills ActionCount.
            CurrentAction = 1;
            PendingAction = 1;
            // Three entries because no page offers more than three actions.
            ActionPrompt = new string[3];
            ActionPrompt[0] = "";
            ActionPrompt[1] = "";
            ActionPrompt[2] = "";

            // With ActionFading false, the first prompt is held for a full 2500 ms before any
            // cross-fade begins.
            ActionTimer = 0;
            ActionFading = false;
            ActionColor = 0;

            // A step of +1 makes BonusNumber climb first, starting from 0.
            BonusNumber = 0;
            BonusColor = 0;
            BonusColorStep = 1;
            BonusTimer = 0;
        }

        /// <summary>
        /// Must run after Deeper.content is available and before Draw or parseName, since both use
        /// InvFont. The font stays owned by the shared content manager and is never disposed here.
        /// </summary>
        public static void LoadContent()
        {
            InvFont = Deeper.content.Load<SpriteFont>("font//InventoryFont");
        }

        /// <summary>
        /// Per-frame animation. The bonus pulse advances every call. The badge rotation, the slide
        /// state machine and the prompt cross-fade advance only while the panel is not Closed, so a
        /// closed panel keeps those timers frozen.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
           // Puts the panel at its closed spot at the start of each Update, for example (473, 648)
           // at 1280×720. The Open case and each timed Up or Down step below then overwrite Y.
           InvUpperLeft = new Vector2((int)(Deeper.gameWidth*.37f), (int)(Deeper.gameHeight*.9f));

           // Frame time in milliseconds, about 16.7 at 60 fps. At that rate the 5 ms check below
           // passes on every call, so BonusNumber moves one unit per frame.
           BonusTimer +=(float) gameTime.ElapsedGameTime.TotalMilliseconds;

           if(BonusTimer>=5)
           {
               BonusTimer = 0;
               // At each end the overshoot is pulled back by one and the direction flips: reaching
               // −101 resets to −100 and turns upward, reaching 356 resets to 355 and turns
               // downward. One sweep across the 455-unit range takes about 7.6 s at 60 steps per
               // second.
               BonusNumber+= BonusColorStep;

               if(BonusNumber==-101)
               {
                   BonusNumber=-100;
                   BonusColorStep=1;
               }
               if (BonusNumber == 356)
               {
                   BonusNumber = 355;
                   BonusColorStep = -1;
               }
           }

           BonusColor = (int)MathHelper.Min(255, (float)BonusNumber);
           BonusColor = (int)MathHelper.Max(0, (float)BonusNumber);

           // From here on, everything runs only while the panel is visible or sliding.
           if (InvStatus != "Closed")
           {
               InvRotationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
               // Rotation moves in 50 ms ticks of .025 rad each, which is 20 ticks or 0.5 rad per
               // second. After many hours the value reaches 5000 and is set back to 0.
               if (InvRotationTimer >= 50)
               {
                   InvRotation += .025f;
                   InvRotationTimer = 0;
                   if (InvRotation >= 5000)
                       InvRotation = 0;
               }

               // Open pins the panel at 25% of height, 180 px at 720, with InvColor at 0. Up and
               // Down move it .02 of height per step.
               switch (InvStatus)
               {
                   case "Open":
                       // Re-applying the exact open position every frame removes any overshoot
                       // left by the last Up step.
                       InvUpperLeft = new Vector2((int)(Deeper.gameWidth * .37f), (int)(Deeper.gameHeight * .25f));
                       InvPosition = .25f;
                       InvColor = 0;
                       break;
                   case "Closed":
                       InvUpperLeft = new Vector2((int)(Deeper.gameWidth * .37f), (int)(Deeper.gameHeight * .9f));
                       InvPosition = .9f;
                       InvColor = 255;
                       break;
                   case "Up":
                       // Sliding open lowers InvPosition by .02 and InvColor by 8 per step, with
                       // InvColor floored at 0. From .9, 33 steps reach .24, the first value at or
                       // below .25; InvColor reaches 0 after 32 steps, because 255 − 32×8 is below
                       // zero.
                       InvTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                       if (InvTimer >= 50)
                       {
                           InvPosition -= .02f;
                           InvColor = (int)MathHelper.Max(0, InvColor - 8);
                           // Y is recomputed from InvPosition instead of being shifted, so pixel
                           // rounding does not pile up. At 720 and .65 it gives 468.
                           InvUpperLeft = new Vector2(InvUpperLeft.X, (int)(Deeper.gameHeight * InvPosition));
                           // Once the panel rises to 35% of height, it sets HUD_LevelInfo sliding
                           // up as well, unless that panel's status is Closed.
                           if (InvUpperLeft.Y <= (int)(Deeper.gameHeight * .35f) && HUD_LevelInfo.LvlStatus != "Closed")
                               HUD_LevelInfo.LvlStatus = "Up";
                           // Reaching 25% or above switches to Open. The Open case then snaps to
                           // the exact position on the next Update.
                           if (InvUpperLeft.Y <= (int)(Deeper.gameHeight * .25f))
                               InvStatus = "Open";
                       }
                       break;
                   case "Down":
                       // Sliding shut mirrors Up: InvPosition rises by .02 per step and InvColor
                       // by 8, capped at 255. Starting from 0, 32 steps give 256, which Min holds
                       // at 255.
                       InvTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                       if (InvTimer >= 50)
                       {
                           InvPosition += .02f;
                           InvColor = (int)MathHelper.Min(255, InvColor + 8);
                           InvUpperLeft = new Vector2(InvUpperLeft.X, (int)(Deeper.gameHeight * InvPosition));
                           // While the panel is at or above 80% of height, HUD_LevelInfo is set to
                           // "Down". This is skipped when its status is "Open" or when
                           // Deeper.level is 0 or less.
                           if (InvUpperLeft.Y <= (int)(Deeper.gameHeight * .8f) && HUD_LevelInfo.LvlStatus != "Open" && Deeper.level > 0)
                               HUD_LevelInfo.LvlStatus = "Down";
                           // At 90% or lower the state becomes Closed. From then on the reset at
                           // the top of Update holds the panel at .9 each frame.
                           if (InvUpperLeft.Y >= (int)(Deeper.gameHeight * .9f))
                               InvStatus = "Closed";
                       }
                       break;
               }
               // Prompt cycle. Each prompt is held for 2500 ms, then cross-faded into the pending
               // one. The timer is cleared at every fade step, so ActionColor rises by at most one
               // per call; the 256 steps take about 4.3 s at 60 fps.
               ActionTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
               // The 5 ms threshold applies while fading and the 2500 ms threshold while holding.
               // Both share ActionTimer, which is why it is reset whenever the phase or the step
               // changes.
               if ((ActionTimer >= 5 && ActionFading) || (ActionTimer >= 2500 && !ActionFading))
               {
                   if (ActionFading)
                   {
                       ActionColor++;
                       ActionTimer = 0;
                       // At 256 the fade is done. The pending prompt becomes current, ActionColor
                       // drops to 0 so it is drawn fully opaque, and a new 2500 ms hold begins.
                       if (ActionColor == 256)
                       {
                           ActionColor = 0;
                           ActionFading = false;
                           CurrentAction = PendingAction;

                           // Advances PendingAction within ActionCount: with three prompts
                           // 1→2→3→1, with two 1→2→1, with one it stays at 1. chosenAction keeps a
                           // later test from reacting to the value an earlier test just set, so
                           // 3→1 does not go on to 1→2. With ActionCount 0 nothing matches and
                           // PendingAction is left as it was.
                           bool chosenAction = false;
                           if (PendingAction == 3 && ActionCount == 3)
                           { PendingAction = 1; chosenAction = true; }
                           if (PendingAction == 2 && ActionCount == 3 && chosenAction == false)
                           { PendingAction = 3; chosenAction = true; }
                           if (PendingAction == 2 && ActionCount == 2 && chosenAction == false)
                           { PendingAction = 1; chosenAction = true; }
                           if (PendingAction == 1 && ActionCount >= 2 && chosenAction == false)
                           { PendingAction = 2; chosenAction = true; }
                           if (PendingAction == 1 && ActionCount == 1 && chosenAction == false)
                           { PendingAction = 1; chosenAction = true; return; }
                       }
                   }
                   else
                   {
                       // The hold has ended, so the fade starts. ActionColor is 0 at this point,
                       // because it is only left nonzero while fading, so the fade starts from the
                       // current prompt fully shown.
                       ActionFading = true;
                       ActionTimer = 0;
                   }
               }
           }
        }

        /// <summary>
        /// Acts on presses rather than holds by comparing live GamePad and Keyboard state with the
        /// previous states passed in. It toggles the panel, and while the panel is not Closed it
        /// changes page or slot and rebuilds ActionPrompt, ActionCount and CurrentAction from the
        /// item at InvSlot in the current page's array.
        /// </summary>
        public static void Input(GamePadState previousGamePadState, KeyboardState previousKeyboard,
            PotionInit[] invPotions, ScrollInit[] invScrolls, RingInit[] invRings,
        WandInit[] invWands, WeaponInit[] invWeapons, ArmourInit[] invArmours)
        {
            if (GamePad.GetState(Deeper.controllingPlayer).Buttons.Y == ButtonState.Pressed && previousGamePadState.Buttons.Y != ButtonState.Pressed
                || Keyboard.GetState().IsKeyDown(Keys.D4) && previousKeyboard.IsKeyUp(Keys.D4)
                || Keyboard.GetState().IsKeyDown(Keys.I) && previousKeyboard.IsKeyUp(Keys.I))
            {
                // Closed or sliding shut turns into sliding open; Open or sliding open turns into
                // sliding shut. A second press mid-slide therefore reverses the panel from
                // wherever it is, since InvPosition is kept.
                if (InvStatus == "Closed" || InvStatus == "Down")
                    InvStatus = "Up";
                else
                    InvStatus = "Down";
            }

            // Navigation and prompt rebuilding only run while the panel is at least partly open,
            // so a closed panel ignores sticks, shoulders, the D-pad and arrow keys.
            if (InvStatus != "Closed")
            {
                HandleButtonPressed(previousGamePadState, previousKeyboard,
                        invPotions, invScrolls, invRings,
                        invWands, invWeapons, invArmours);

                // Page left fires when either stick crosses past −0.9 this frame after not being
                // past it last frame, on a left shoulder or D-pad press, or on the Left key.
                // Because of the crossing test, a stick held over may flip only one page, not one
                // per frame.
                if ((GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Right.X < -.9 &&
                    previousGamePadState.ThumbSticks.Right.X >= -.9) ||
                       (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X < -.9 &&
                    previousGamePadState.ThumbSticks.Left.X >= -.9)
                        || (GamePad.GetState(Deeper.controllingPlayer).Buttons.LeftShoulder == ButtonState.Pressed &&
                    previousGamePadState.Buttons.LeftShoulder != ButtonState.Pressed)
                            || (GamePad.GetState(Deeper.controllingPlayer).DPad.Left == ButtonState.Pressed &&
                    previousGamePadState.DPad.Left != ButtonState.Pressed)
                     || (Keyboard.GetState().IsKeyDown(Keys.Left) &&
                    previousKeyboard.IsKeyUp(Keys.Left)))
                {
                    // Pages wrap, so going left from 1 gives 6. A page change resets the slot and
                    // clears the prompts, with CurrentAction 0 and PendingAction 1, so nothing
                    // from the old page stays on screen; the page switch below refills them within
                    // this same call.
                    InvPage--;
                    if (InvPage < 1)
                        InvPage = 6;
                    InvSlot = 0;
                    ActionPrompt[0] = "";
                    ActionPrompt[1] = "";
                    ActionPrompt[2] = "";
                    ActionCount = 0;
                    CurrentAction = 0;
                    PendingAction = 1;
                }

                // Page right uses the same triggers mirrored: +0.9 on either stick, the right
                // shoulder, the D-pad right, or the Right key.
                if ((GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Right.X > .9 &&
                    previousGamePadState.ThumbSticks.Right.X <= .9) ||
                    (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X > .9 &&
                    previousGamePadState.ThumbSticks.Left.X <= .9)
                    || (GamePad.GetState(Deeper.controllingPlayer).Buttons.RightShoulder == ButtonState.Pressed &&
                    previousGamePadState.Buttons.RightShoulder != ButtonState.Pressed)
                    || (GamePad.GetState(Deeper.controllingPlayer).DPad.Right == ButtonState.Pressed &&
                    previousGamePadState.DPad.Right != ButtonState.Pressed)
                    || (Keyboard.GetState().IsKeyDown(Keys.Right) &&
                    previousKeyboard.IsKeyUp(Keys.Right)))
                {
                    // Going right from 6 wraps to 1, with the same reset as the left move.
                    InvPage++;
                    if (InvPage > 6)
                        InvPage = 1;
                    InvSlot = 0;
                    ActionPrompt[0] = "";
                    ActionPrompt[1] = "";
                    ActionPrompt[2] = "";
                    ActionCount = 0;
                    CurrentAction = 0;
                    PendingAction = 1;
                }

                // Stick Y is positive upward, so pushing below −0.9 means down. Down moves the
                // cursor to the next row.
                if ((GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Right.Y < -.9 &&
                    previousGamePadState.ThumbSticks.Right.Y > -.9) ||
                    (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y < -.9 &&
                    previousGamePadState.ThumbSticks.Left.Y >= -.9) || 
                    (GamePad.GetState(Deeper.controllingPlayer).DPad.Down == ButtonState.Pressed &&
                    previousGamePadState.DPad.Down != ButtonState.Pressed) ||
                    (Keyboard.GetState().IsKeyDown(Keys.Down) &&
                    previousKeyboard.IsKeyUp(Keys.Down)))
                {
                    // Five rows per page; moving down from row 4 wraps to row 0.
                    InvSlot++;
                    if (InvSlot > 4)
                        InvSlot = 0;
                }

                // Cursor up comes from a stick crossing above 0.9, D-pad up, or the Up key.
                if ((GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Right.Y > .9 &&
                    previousGamePadState.ThumbSticks.Right.Y < .9) ||
                    (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y > .9 &&
                    previousGamePadState.ThumbSticks.Left.Y <= .9) ||
                    (GamePad.GetState(Deeper.controllingPlayer).DPad.Up == ButtonState.Pressed &&
                    previousGamePadState.DPad.Up != ButtonState.Pressed) ||
                    (Keyboard.GetState().IsKeyDown(Keys.Up) &&
                    previousKeyboard.IsKeyUp(Keys.Up)))
                {
                    // Moving up from row 0 wraps to row 4.
                    InvSlot--;
                    if (InvSlot < 0)
                        InvSlot = 4;
                }
                // Prompts are rebuilt from the selected item on every call while the panel is
                // open, so they follow item changes made elsewhere, such as a ring being put on.
                // In identify mode a fixed pair of prompts replaces them.
                if (Deeper.identify == false)
                {
                    switch (InvPage)
                    {
                        case 1:
                            // A live potion offers drink, drop and ready, with the plural
                            // "Potions" for a stack above one. CurrentAction is set only when it
                            // was 0, so a prompt cycle already running is not reset to the first
                            // prompt each frame.
                            if (invPotions[InvSlot].ptn_alive == true)
                            {
                                ActionPrompt[0] = "Drink Potion";
                                ActionPrompt[1] = "Drop Potion";
                                if (invPotions[InvSlot].ptn_quantity > 1)
                                    ActionPrompt[2] = "Ready Potions";
                                else
                                    ActionPrompt[2] = "Ready Potion";
                                // A count of 3 lets Update's cycle show drink, drop and ready in
                                // turn.
                                ActionCount = 3;
                                if (CurrentAction == 0)
                                    CurrentAction = 1;
                            }
                            else
                            {
                                // An empty slot blanks every prompt and sets CurrentAction to 0,
                                // which hides the action hint entirely.
                                ActionPrompt[0] = "";
                                ActionPrompt[1] = "";
                                ActionPrompt[2] = "";
                                ActionCount = 0;
                                CurrentAction = 0;
                            }
                            break;
                        case 2:
                            // Scrolls follow the potion pattern, with read, drop and ready
                            // wording.
                            if (invScrolls[InvSlot].scr_alive == true)
                            {
                                ActionPrompt[0] = "Read Scroll";
                                ActionPrompt[1] = "Drop Scroll";
                                if (invScrolls[InvSlot].scr_quantity > 1)
                                    ActionPrompt[2] = "Ready Scrolls";
                                else
                                    ActionPrompt[2] = "Ready Scroll";
                                ActionCount = 3;
                                if (CurrentAction == 0)
                                    CurrentAction = 1;
                            }
                            else
                            {
                                ActionPrompt[0] = "";
                                ActionPrompt[1] = "";
                                ActionPrompt[2] = "";
                                ActionCount = 0;
                                CurrentAction = 0;
                            }
                            break;
                        case 3:
                            if (invRings[InvSlot].rng_alive == true)
                            {
                                // A ring offers wear or remove, plus drop, unless it is both
                                // cursed and worn. In that case the second test below blanks
                                // everything, so no action is offered for it. The two conditions
                                // are exact opposites, so exactly one of the two blocks runs for a
                                // live ring.
                                if (invRings[InvSlot].rng_cursed == false
                                    || invRings[InvSlot].rng_worn == false)
                                {
                                    if (invRings[InvSlot].rng_worn == true)
                                        ActionPrompt[0] = "Remove Ring";
                                    else
                                        ActionPrompt[0] = "Wear Ring";
                                    ActionPrompt[1] = "Drop Ring";
                                    ActionPrompt[2] = "";
                                    // Rings have two actions, so ActionPrompt[2] is blanked and
                                    // the cycle alternates between 1 and 2.
                                    ActionCount = 2;
                                    if (CurrentAction == 0)
                                        CurrentAction = 1;
                                }

                                if (invRings[InvSlot].rng_cursed == true
                                    && invRings[InvSlot].rng_worn == true)
                                {
                                    ActionPrompt[0] = "";
                                    ActionPrompt[1] = "";
                                    ActionPrompt[2] = "";
                                    ActionCount = 0;
                                    CurrentAction = 0;
                                }
                            }
                            else
                            {
                                ActionPrompt[0] = "";
                                ActionPrompt[1] = "";
                                ActionPrompt[2] = "";
                                ActionCount = 0;
                                CurrentAction = 0;
                            }
                            break;
                        case 4:
                            // Every live item on this page gets three actions. Type 98 uses book
                            // wording, type 99 sphere wording, and every other type wand wording.
                            if (invWands[InvSlot].wnd_alive == true)
                            {
                                if (invWands[InvSlot].wnd_type == 98)
                                {
                                    ActionPrompt[0] = "Read Book";
                                    ActionPrompt[1] = "Drop Book";
                                    ActionPrompt[2] = "Ready Book";
                                }
                                else
                                    if (invWands[InvSlot].wnd_type == 99)
                                    {
                                        ActionPrompt[0] = "Use Sphere";
                                        ActionPrompt[1] = "Drop Sphere";
                                        ActionPrompt[2] = "Ready Sphere";
                                    }
                                    else
                                    {
                                        ActionPrompt[0] = "Invoke Wand";
                                        ActionPrompt[1] = "Drop Wand";
                                        ActionPrompt[2] = "Ready Wand";
                                    }
                                ActionCount = 3;
                                if (CurrentAction == 0)
                                    CurrentAction = 1;
                            }
                            else
                            {
                                ActionPrompt[0] = "";
                                ActionPrompt[1] = "";
                                ActionPrompt[2] = "";
                                ActionCount = 0;
                                CurrentAction = 0;
                            }
                            break;
                        case 5:
                            if (invWeapons[InvSlot].wpn_alive == true)
                            {
                                // A weapon with ammoName "none" gets equip or unequip, plus drop,
                                // and gets no actions at all when it is cursed and equipped. The
                                // block after this one handles every other weapon; the two tests
                                // are complementary.
                                if (invWeapons[InvSlot].wpn_ammoName == "none")
                                {
                                    if (invWeapons[InvSlot].wpn_cursed == false
                                        || invWeapons[InvSlot].wpn_equiped == false)
                                    {
                                        if (invWeapons[InvSlot].wpn_equiped == true)
                                        {
                                            ActionPrompt[0] = "Unequip";
                                            ActionPrompt[1] = "Drop Weapon";
                                            ActionPrompt[2] = "";
                                        }
                                        else
                                        {
                                            ActionPrompt[0] = "Equip";
                                            ActionPrompt[1] = "Drop Weapon";
                                            ActionPrompt[2] = "";
                                        }
                                        ActionCount = 2;
                                        if (CurrentAction == 0)
                                            CurrentAction = 1;
                                    }
                                    else
                                    {
                                        ActionPrompt[0] = "";
                                        ActionPrompt[1] = "";
                                        ActionPrompt[2] = "";
                                        ActionCount = 0;
                                        CurrentAction = 0;
                                    }
                                }
                                if (invWeapons[InvSlot].wpn_ammoName != "none")
                                {
                                    // A non-"none" weapon shows Unready only when HUD_ReadyItem
                                    // already points at page 5 and this slot; otherwise it shows
                                    // Ready.
                                    if (HUD_ReadyItem.readyPage == 5 && HUD_ReadyItem.readySlot == InvSlot)
                                        ActionPrompt[0] = "Unready";
                                    else
                                        ActionPrompt[0] = "Ready";
                                    ActionPrompt[1] = "Drop Weapon";
                                    ActionPrompt[2] = "";
                                    ActionCount = 2;
                                    if (CurrentAction == 0)
                                        CurrentAction = 1;
                                }
                            }
                            else
                            {
                                ActionPrompt[0] = "";
                                ActionPrompt[1] = "";
                                ActionPrompt[2] = "";
                                ActionCount = 0;
                                CurrentAction = 0;
                            }
                            break;
                        case 6:
                            // Armour merges the alive and curse tests into one condition. An empty
                            // slot, or a piece that is cursed and equipped, falls through to the
                            // else branch and clears the prompts.
                            if (invArmours[InvSlot].arm_alive == true && (invArmours[InvSlot].arm_cursed == false || invArmours[InvSlot].arm_equiped == false))
                            {
                                if (invArmours[InvSlot].arm_equiped == true)
                                {
                                    ActionPrompt[0] = "Remove Armor";
                                    ActionPrompt[1] = "Drop Armor";
                                    ActionPrompt[2] = "";
                                    ActionCount = 2;
                                }
                                else
                                {
                                    ActionPrompt[0] = "Wear Armor";
                                    ActionPrompt[1] = "Drop Armor";
                                    ActionPrompt[2] = "";
                                    ActionCount = 2;
                                }
                                // Both branches set ActionCount to 2, so the cycle alternates
                                // between wear or remove and drop.
                                if (CurrentAction == 0)
                                    CurrentAction = 1;
                            }
                            else
                            {
                                ActionPrompt[0] = "";
                                ActionPrompt[1] = "";
                                ActionPrompt[2] = "";
                                ActionCount = 0;
                                CurrentAction = 0;
                            }
                            break;
                    }
                }
                else
                //identify
                {
                    // Identify mode replaces the page prompts with Identify and Cancel, whatever
                    // the page or slot holds.
                    ActionPrompt[0] = "Identify Item";
                    ActionPrompt[1] = "Cancel";
                    ActionPrompt[2] = "";
                    ActionCount = 2;
                    // Both indices are forced to 1 on every call. After each Input, the hint
                    // therefore points at Identify again, even if Update's cycle moved
                    // PendingAction on.
                    CurrentAction = 1;
                    PendingAction = 1;
                }
            }
        }

        static void HandleButtonPressed(GamePadState previousGPS, KeyboardState previousKB,
            PotionInit[] actPotions, ScrollInit[] actScrolls, RingInit[] actRings,
            WandInit[] actWands, WeaponInit[] actWeapons, ArmourInit[] actArmours)
        {
        }

        /// <summary>
        /// Draws the panel through Deeper.spriteBatch, so it must be called between that batch's
        /// Begin and End. The frame is drawn in every state, the title bar in every state but Open,
        /// and the arrows, title, item rows and action hint only while not Closed. Wand animation
        /// frames are advanced here, so they move only while the magic-items page is drawn.
        /// </summary>
        public static void Draw(PotionInit[] invPotions, ScrollInit[] invScrolls, RingInit[] invRings,
            WandInit[] invWands, WeaponInit[] invWeapons, ArmourInit[] invArmours, GameTime gameTime)
        {
            // The frame starts .080556 of screen height above InvUpperLeft and is .8 of height
            // tall. At 720 with the closed Y of 648, its top sits at 590 and most of it lies below
            // the screen edge.
            Deeper.spriteBatch.Draw(HUD_Skin.InvFrame,
                new Rectangle((int)InvUpperLeft.X, (int)(InvUpperLeft.Y - Deeper.gameHeight * .080556f),
                (int)(Deeper.gameWidth * .2578125f), (int)(Deeper.gameHeight * .8f)),
                Color.White);

            // The bar is tinted with InvColor in all four channels: opaque white when closed,
            // fading to transparent as the panel rises.
            if (InvStatus != "Open")
            {
                // The bar sits .03125 of width in from the frame's left edge and .075 of height
                // above InvUpperLeft, the same band where the page title is drawn.
                Deeper.spriteBatch.Draw(HUD_Skin.InvBar,
                    new Rectangle((int)InvUpperLeft.X +(int)(Deeper.gameWidth*.03125f), (int)(InvUpperLeft.Y - Deeper.gameHeight * .0750002f),
                    (int)(Deeper.gameWidth * .171875f), (int)(Deeper.gameHeight*.050f)),
                    new Color(InvColor, InvColor, InvColor, InvColor));
            }

            if (InvStatus != "Closed")
            {
                // Both page arrows pulse by using BonusColor for red, green and blue at full
                // alpha. This one sits .19125 of width in from the panel's left edge.
                Deeper.spriteBatch.Draw(HUD_Skin.InvArrow,
                    new Rectangle((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .19125f), (int)(InvUpperLeft.Y - Deeper.gameHeight * .0720002f),
                    (int)(Deeper.gameWidth * .0265625f), (int)(Deeper.gameHeight * .038889f)),
                    new Color(BonusColor, BonusColor, BonusColor, 255));

                 // The left arrow reuses the same texture through a 34×28 source rectangle,
                 // mirrored with FlipHorizontally, at .04025 of width.
                 Deeper.spriteBatch.Draw(HUD_Skin.InvArrow,
                    new Rectangle((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .04025f), (int)(InvUpperLeft.Y - Deeper.gameHeight * .0720002f),
                (int)(Deeper.gameWidth * .0265625f), (int)(Deeper.gameHeight * .038889f)),
                new Rectangle(0, 0, 34, 28), new Color(BonusColor, BonusColor, BonusColor, 255),
                    0, new Vector2(0, 0), SpriteEffects.FlipHorizontally, 0);


                // Each title is drawn twice: a black copy one pixel down and to the right as a
                // shadow, then the face on top. Both use 255 − InvColor as alpha, so the title
                // appears as the bar fades. The leading spaces push each word right within the
                // bar.
                switch (InvPage)
                {
                    case 1:
                        // Text scale is gameHeight / 720, so 1.0 at 720 and 1.5 at 1080. All text
                        // in this class uses the same scale, so it grows with the panel's pixel
                        // sizes.
                        Deeper.spriteBatch.DrawString(InvFont,"         Potions",
                                        new Vector2((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .03125f) + 1,
                                        (int)(InvUpperLeft.Y - Deeper.gameHeight * .07916687f) + 1),
                                        new Color(0, 0, 0, 255 - InvColor),
                                        0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720,
                                        SpriteEffects.None, 0);
                        Deeper.spriteBatch.DrawString(InvFont, "         Potions",
                                        new Vector2((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .03125f),
                                        (int)(InvUpperLeft.Y - Deeper.gameHeight * .07916687f)),
                                        new Color(255 - InvColor, 255 - InvColor, 255 - InvColor, 255 - InvColor),
                                        0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720,
                                        SpriteEffects.None, 0);
                        break;
                    case 2:
                        Deeper.spriteBatch.DrawString(InvFont, "         Scrolls",
                                        new Vector2((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .03125f) + 1,
                                        (int)(InvUpperLeft.Y - Deeper.gameHeight * .07916687f) + 1),
                                        new Color(0, 0, 0, 255 - InvColor),
                                        0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720,
                                        SpriteEffects.None, 0);
                        Deeper.spriteBatch.DrawString(InvFont, "         Scrolls",
                                        new Vector2((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .03125f),
                                        (int)(InvUpperLeft.Y - Deeper.gameHeight * .07916687f)),
                                        new Color(255 - InvColor, 255 - InvColor, 255 - InvColor, 255 - InvColor),
                                        0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720,
                                        SpriteEffects.None, 0);
                        break;
                    case 3:
                        Deeper.spriteBatch.DrawString(InvFont, "          Rings",
                                        new Vector2((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .03125f) + 1,
                                        (int)(InvUpperLeft.Y - Deeper.gameHeight * .07916687f) + 1),
                                        new Color(0, 0, 0, 255 - InvColor),
                                        0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720,
                                        SpriteEffects.None, 0);
                        Deeper.spriteBatch.DrawString(InvFont, "          Rings",
                                        new Vector2((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .03125f),
                                        (int)(InvUpperLeft.Y - Deeper.gameHeight * .07916687f)),
                                        new Color(255 - InvColor, 255 - InvColor, 255 - InvColor, 255 - InvColor),
                                        0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720,
                                        SpriteEffects.None, 0);
                        break;
                    case 4:
                        Deeper.spriteBatch.DrawString(InvFont, "     Magic Items",
                                        new Vector2((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .03125f) + 1,
                                        (int)(InvUpperLeft.Y - Deeper.gameHeight * .07916687f) + 1),
                                        new Color(0, 0, 0, 255 - InvColor),
                                        0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720,
                                        SpriteEffects.None, 0);
                        Deeper.spriteBatch.DrawString(InvFont, "     Magic Items",
                                        new Vector2((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .03125f),
                                        (int)(InvUpperLeft.Y - Deeper.gameHeight * .07916687f)),
                                        new Color(255 - InvColor, 255 - InvColor, 255 - InvColor, 255 - InvColor),
                                        0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720,
                                        SpriteEffects.None, 0);
                        break;
                    case 5:
                        Deeper.spriteBatch.DrawString(InvFont, "       Weapons",
                                        new Vector2((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .03125f) + 1,
                                        (int)(InvUpperLeft.Y - Deeper.gameHeight * .07916687f) + 1),
                                        new Color(0, 0, 0, 255 - InvColor),
                                        0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720,
                                        SpriteEffects.None, 0);
                        Deeper.spriteBatch.DrawString(InvFont, "       Weapons",
                                        new Vector2((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .03125f),
                                        (int)(InvUpperLeft.Y - Deeper.gameHeight * .07916687f)),
                                        new Color(255 - InvColor, 255 - InvColor, 255 - InvColor, 255 - InvColor),
                                        0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720,
                                        SpriteEffects.None, 0);
                        break;
                    case 6:
                        Deeper.spriteBatch.DrawString(InvFont, "         Armor",
                                        new Vector2((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .03125f) + 1,
                                        (int)(InvUpperLeft.Y - Deeper.gameHeight * .07916687f) + 1),
                                        new Color(0, 0, 0, 255 - InvColor),
                                        0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720,
                                        SpriteEffects.None, 0);
                        Deeper.spriteBatch.DrawString(InvFont, "         Armor",
                                        new Vector2((int)InvUpperLeft.X + (int)(Deeper.gameWidth * .03125f),
                                        (int)(InvUpperLeft.Y - Deeper.gameHeight * .07916687f)),
                                        new Color(255 - InvColor, 255 - InvColor, 255 - InvColor, 255 - InvColor),
                                        0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720,
                                        SpriteEffects.None, 0);
                        break;
                }

                // In identify mode the cursor highlight turns gold, matching the Identify prompt
                // that Input sets.
                Color tintColor = Color.White;
                if (Deeper.identify)
                    tintColor = Color.Gold;

                // Row index for the current page. It advances for every array entry, empty or not,
                // so row n shows element n and matches InvSlot. Rows are .1111 of height apart, 80
                // px at 720, starting .0125 of height below InvUpperLeft.Y.
                int slotCounter = 0;
                switch (InvPage)
                {
                    case 1:
                        foreach (PotionInit potion in invPotions)
                        {
                            string itemName = "";
                            if (slotCounter == InvSlot)
                            {
                                // The highlight bar covers the text area to the right of the image
                                // square, from .075 of width across .175 of width.
                                Deeper.spriteBatch.Draw(HUD_Skin.InvScrollBar,
                                            new Rectangle((int)(Deeper.gameWidth * .075f + InvUpperLeft.X),
                                            (int)(Deeper.gameHeight * .0125f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                            (int)(Deeper.gameWidth * .175f), (int)(Deeper.gameHeight * .1111f)),
                                            tintColor);
                            }

                            // The image background square is drawn for every row, including empty
                            // slots, so all five rows keep their outline.
                            Deeper.spriteBatch.Draw(HUD_Skin.InvImageBG,
                                new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X),
                                (int)(Deeper.gameHeight * .0125f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                                Color.White);

                            // Known potions show their description and unknown ones their colour,
                            // followed by " potion" or " potions" by quantity. An unknown single
                            // potion reads as its colour plus " potion".
                            if (potion.ptn_known)
                                itemName = potion.ptn_description;
                            else
                                itemName = potion.ptn_color;
                            if (potion.ptn_quantity > 1)
                                itemName += " potions";
                            else
                                itemName += " potion";

                            // Only live potions are drawn; a dead slot keeps just its background
                            // and, if selected, the highlight.
                            if (potion.ptn_alive)
                                DrawInventoryItem(potion.ptn_sprite, slotCounter, potion.ptn_quantity,
                                    itemName, Color.White, potion.ptn_currentframe);

                            // Ready marker "R". With five or fewer potions it sits in the usual
                            // badge spot. Above five, DrawInventoryItem puts the count frame in
                            // that spot, so the R moves to the left-hand spot at .0115625 of
                            // width.
                            if (HUD_ReadyItem.readyPage == 1 && HUD_ReadyItem.readySlot == slotCounter)
                            {
                                if (potion.ptn_quantity <= 5)
                                {
                                    Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                                        new Rectangle((int)(Deeper.gameWidth*.04125f + InvUpperLeft.X),
                                        (int)(Deeper.gameHeight*.066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                        (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                                        Color.White);

                                    // Same shadow-then-face pattern as the title: black one pixel
                                    // down and right, then white.
                                    Deeper.spriteBatch.DrawString(InvFont, "R",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f + 1,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                        Color.Black, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                                    Deeper.spriteBatch.DrawString(InvFont, "R",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                        Color.White, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                }
                                else
                                {
                                    Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                                        new Rectangle((int)(Deeper.gameWidth*.0115625f + InvUpperLeft.X),
                                        (int)(Deeper.gameHeight*.066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                        (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                                        Color.White);

                                    Deeper.spriteBatch.DrawString(InvFont, "R",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0195313f + 1,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                        Color.Black, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                                    Deeper.spriteBatch.DrawString(InvFont, "R",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0195313f,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                        Color.White, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                }
                            }                            

                            slotCounter++;
                        }
                        break;
                    case 2:
                        foreach (ScrollInit scroll in invScrolls)
                        {
                            string itemName = "";
                            
                            if (slotCounter == InvSlot)
                            {
                                Deeper.spriteBatch.Draw(HUD_Skin.InvScrollBar,
                                            new Rectangle((int)(Deeper.gameWidth * .075f + InvUpperLeft.X),
                                            (int)(Deeper.gameHeight * .0125f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                            (int)(Deeper.gameWidth * .175f), (int)(Deeper.gameHeight * .1111f)),
                                            tintColor);
                            }

                            Deeper.spriteBatch.Draw(HUD_Skin.InvImageBG,
                                new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X),
                                (int)(Deeper.gameHeight * .0125f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                                Color.White);

                            // Known scrolls show their name and unknown ones their description.
                            // Nothing is drawn for a dead slot.
                            if (scroll.scr_alive)
                            {
                                if (scroll.scr_known)
                                    itemName = scroll.scr_name;
                                else
                                    itemName = scroll.scr_description;
                                // Scroll quantity is passed on, so DrawInventoryItem shows a count
                                // badge for two or more.
                                DrawInventoryItem(scroll.scr_sprite, slotCounter, scroll.scr_quantity,
                                    itemName, Color.White, scroll.scr_currentframe);
                            }

                            // DrawInventoryItem's general path shows a count frame for any
                            // quantity above one. The R therefore stays in the usual spot only for
                            // a single scroll and moves left for two or more.
                            if (HUD_ReadyItem.readyPage == 2 && HUD_ReadyItem.readySlot == slotCounter)
                            {
                                if (scroll.scr_quantity <= 1)
                                {
                                    Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                                        new Rectangle((int)(Deeper.gameWidth * .04125f + InvUpperLeft.X),
                                        (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                        (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                                        Color.White);

                                    Deeper.spriteBatch.DrawString(InvFont, "R",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f + 1,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                        Color.Black, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                                    Deeper.spriteBatch.DrawString(InvFont, "R",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                        Color.White, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                }
                                else
                                {
                                    Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                                        new Rectangle((int)(Deeper.gameWidth * .0115625f + InvUpperLeft.X),
                                        (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                        (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                                        Color.White);

                                    Deeper.spriteBatch.DrawString(InvFont, "R",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0195313f + 1,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                        Color.Black, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                                    Deeper.spriteBatch.DrawString(InvFont, "R",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0195313f,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                        Color.White, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                }
                            }           

                            slotCounter++;
                        }
                        break;
                    case 3:
                        foreach (RingInit ring in invRings)
                        {
                            string itemName = "";
                            if (slotCounter == InvSlot)
                            {
                                Deeper.spriteBatch.Draw(HUD_Skin.InvScrollBar,
                                            new Rectangle((int)(Deeper.gameWidth * .075f + InvUpperLeft.X),
                                            (int)(Deeper.gameHeight * .0125f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                            
                                            (int)(Deeper.gameWidth * .175f), (int)(Deeper.gameHeight * .1111f)),
                                            tintColor);
                            }

                            Deeper.spriteBatch.Draw(HUD_Skin.InvImageBG,
                                new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X),
                                (int)(Deeper.gameHeight * .0125f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                                Color.White);

                            // Known, cursed, live rings get the cursed badge, spun by InvRotation
                            // around the centre (40, 40) of its 80×80 source. Because the origin
                            // is the centre, the badge's centre lands at the rectangle's X and Y,
                            // .04125 of width and .066667 of height into the row.
                            if (ring.rng_known && ring.rng_cursed && ring.rng_alive)
                            {
                                Deeper.spriteBatch.Draw(Texture.cursed,
                                    new Rectangle((int)(Deeper.gameWidth * .04125f + InvUpperLeft.X),
                                    (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                    (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                                    new Rectangle(000, 0, 80, 80), Color.White, InvRotation,
                                    new Vector2(40, 40), SpriteEffects.None, 0);
                            }

                            if (ring.rng_alive)
                            {

                            // Known rings show their name and unknown ones their description.
                            if (ring.rng_known)
                                itemName = ring.rng_name;
                            else
                                itemName = ring.rng_description;

                            // Rings are drawn with quantity 1, so no count badge appears.
                            DrawInventoryItem(ring.rng_sprite, slotCounter, 1, itemName,
                                Color.White, ring.rng_currentframe);

                            // A worn ring gets an "E" badge in the usual badge spot.
                            if (ring.rng_worn)
                            {
                                Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                                    new Rectangle((int)(Deeper.gameWidth * .04125f + InvUpperLeft.X),
                                    (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.111111f) + InvUpperLeft.Y),
                                    (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                                    Color.White);

                                Deeper.spriteBatch.DrawString(InvFont, "E",
                                    new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f + 1,
                                    InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                    Color.Black, 0, new Vector2(0, 0),
                                    (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                                Deeper.spriteBatch.DrawString(InvFont, "E",
                                    new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f,
                                    InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                    Color.White, 0, new Vector2(0, 0),
                                    (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                            }
                            }

                            slotCounter++;
                        }
                        break;
                    case 4:
                        foreach (WandInit wand in invWands)
                        {
                            // Wand animation: wnd_timer gathers frame time, and once it reaches
                            // wnd_interval the frame steps on and wraps to 0 after wnd_frameCount
                            // − 1. With four frames the sequence is 0, 1, 2, 3, 0. These writes to
                            // fields of the foreach variable compile only because WandInit is a
                            // reference type, so the change stays in the array's items.
                            if (wand.wnd_alive)
                            {
                                wand.wnd_timer +=(float) gameTime.ElapsedGameTime.TotalMilliseconds;
                                if (wand.wnd_timer >= wand.wnd_interval)
                                {
                                    wand.wnd_timer = 0;
                                    wand.wnd_currentframe++;
                                    if (wand.wnd_currentframe > wand.wnd_frameCount - 1)
                                        wand.wnd_currentframe = 0;
                                }
                            }
                                                        
                            string itemName = "";
                            if (slotCounter == InvSlot)
                            {
                                Deeper.spriteBatch.Draw(HUD_Skin.InvScrollBar,
                                            new Rectangle((int)(Deeper.gameWidth * .075f + InvUpperLeft.X),
                                            (int)(Deeper.gameHeight * .0125f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                            (int)(Deeper.gameWidth * .175f), (int)(Deeper.gameHeight * .1111f)),
                                            tintColor);
                            }

                            Deeper.spriteBatch.Draw(HUD_Skin.InvImageBG,
                                new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X),
                                (int)(Deeper.gameHeight * .0125f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                                Color.White);

                            if (wand.wnd_alive)
                            {
                                // Known items show their name and unknown ones their description.
                                if (wand.wnd_known)
                                    itemName = wand.wnd_name;
                                else
                                    itemName = wand.wnd_description;
                                // Quantity 1 is passed, so DrawInventoryItem draws no count; any
                                // charge number comes from the block below.
                                DrawInventoryItem(wand.wnd_sprite, slotCounter, 1, itemName,
                                    Color.White, wand.wnd_currentframe);
                                // Only type 98 shows a charge count in its badge: 1–9 in the usual
                                // spot, 10 or more shifted left to .04296875 of width so two
                                // digits fit. Zero charges shows no badge.
                                if (wand.wnd_type == 98)
                                {
                                    if (wand.wnd_charges > 0 && wand.wnd_charges < 10)
                                    {
                                        Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                                            new Rectangle((int)(Deeper.gameWidth * .04125f + InvUpperLeft.X),
                                            (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                            (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                                            Color.White);

                                        Deeper.spriteBatch.DrawString(InvFont, wand.wnd_charges.ToString(),
                                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f + 1,
                                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                            Color.Black, 0, new Vector2(0, 0),
                                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                                        Deeper.spriteBatch.DrawString(InvFont, wand.wnd_charges.ToString(),
                                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f,
                                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                            Color.White, 0, new Vector2(0, 0),
                                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                    }
                                    if (wand.wnd_charges >= 10)
                                    {
                                        Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                                            new Rectangle((int)(Deeper.gameWidth * .04125f + InvUpperLeft.X),
                                            (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                            (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                                            Color.White);
                                        Deeper.spriteBatch.DrawString(InvFont, wand.wnd_charges.ToString(),
                                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .04296875f + 1,
                                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                            Color.Black, 0, new Vector2(0, 0),
                                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                                        Deeper.spriteBatch.DrawString(InvFont, wand.wnd_charges.ToString(),
                                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .04296875f,
                                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                            Color.White, 0, new Vector2(0, 0),
                                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                    }
                                }
                            }
                            
                            // Ready marker for this page. A type 98 item with at least one charge
                            // already has its charge badge in the usual spot, so the R moves left;
                            // in every other case it uses the usual spot.
                            if(HUD_ReadyItem.readyPage==4 && HUD_ReadyItem.readySlot==slotCounter)
                            {
                                if(wand.wnd_charges <1 || wand.wnd_type!=98)
                                {
                                    Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                                        new Rectangle((int)(Deeper.gameWidth*.04285f + InvUpperLeft.X),
                                        (int)(Deeper.gameHeight*.066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                        (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                                        Color.White);

                                    Deeper.spriteBatch.DrawString(InvFont, "R",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f + 1,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                        Color.Black, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                                    Deeper.spriteBatch.DrawString(InvFont, "R",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                        Color.White, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                }
                                else
                                {
                                    Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                                        new Rectangle((int)(Deeper.gameWidth*.0115625f + InvUpperLeft.X),
                                        (int)(Deeper.gameHeight*.066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                        (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                                        Color.White);

                                    Deeper.spriteBatch.DrawString(InvFont, "R",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth*.0195313f + 1,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                        Color.Black, 0, new Vector2(0,0),
                                        (float)Deeper.gameHeight/720, SpriteEffects.None, 0);

                                    Deeper.spriteBatch.DrawString(InvFont, "R",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0195313f,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                        Color.White, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                }
                            }

                            //Charging indicators
                            if(invWands[slotCounter].wnd_type==99 && invWands[slotCounter].wnd_alive)
                            {
                                // Type 99 live items get a charge bar across the row, drawn as
                                // border, red fill, then frame on top. The fill width is
                                // charges/20 of the full .16796875 of width, so 10 charges fill
                                // half.
                                Deeper.spriteBatch.Draw(Texture.HealthBrdr,
                                    new Rectangle((int)(Deeper.gameWidth*.0787875f + InvUpperLeft.X),
                                    (int)(Deeper.gameHeight*.066667f+ slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                    (int)(Deeper.gameWidth*.16796875f), (int)(Deeper.gameHeight*.0486156f)),
                                    Color.White);

                                // The +3 and +1 pixel offsets and the −2 on the height inset the
                                // red fill inside the border.
                                Deeper.spriteBatch.Draw(Texture.HealthBar,
                                    new Rectangle((int)(Deeper.gameWidth*.0786f + InvUpperLeft.X + 3),
                                    (int)(Deeper.gameHeight*.066f + slotCounter*(Deeper.gameHeight*.1111f) + InvUpperLeft.Y + 1),
                                    (int)(Deeper.gameWidth*.16796875f*(float)(invWands[slotCounter].wnd_charges/20f)),
                                    (int)(Deeper.gameHeight*.0487f) - 2),
                                    Color.Red);

                                Deeper.spriteBatch.Draw(Texture.HealthFrame,
                                    new Rectangle((int)(Deeper.gameWidth*.0787875f + InvUpperLeft.X),
                                    (int)(Deeper.gameHeight*.066667f+ slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                    (int)(Deeper.gameWidth*.16796875f), (int)(Deeper.gameHeight*.0486156f)),
                                    Color.White);

                                // Below 20 charges the bar shows a whole percent, (int)(charges /
                                // 20 × 100), so 7 charges gives "35 %". It is drawn once in opaque
                                // black and once in translucent white at the same spot. At exactly
                                // 20 the label is CHARGED, placed further left.
                                if (invWands[slotCounter].wnd_charges != 20)
                                    Deeper.spriteBatch.DrawString(InvFont, (int)((invWands[slotCounter].wnd_charges / 20f) * 100) + " %", new Vector2((int)(Deeper.gameWidth * .133475f + InvUpperLeft.X), (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y)), new Color(0, 0, 0, 255), 0, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                if (invWands[slotCounter].wnd_charges != 20)
                                    Deeper.spriteBatch.DrawString(InvFont, (int)((invWands[slotCounter].wnd_charges / 20f) * 100) + " %", new Vector2((int)(Deeper.gameWidth * .133475f + InvUpperLeft.X), (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y)), new Color(255, 255, 255, 64), 0, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                else
                                    Deeper.spriteBatch.DrawString(InvFont, "CHARGED", new Vector2((int)(Deeper.gameWidth * .11238125f + InvUpperLeft.X), (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y)), new Color(255, 255, 255, 64), 0, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                            }

                            slotCounter++;
                        }
                        break;
                    case 5:
                        foreach (WeaponInit weapon in invWeapons)
                        {
                            // Weapons use the same highlight and background as the other pages.
                            if (slotCounter == InvSlot)
                            {
                                Deeper.spriteBatch.Draw(HUD_Skin.InvScrollBar,
                                            new Rectangle((int)(Deeper.gameWidth * .075f + InvUpperLeft.X),
                                            (int)(Deeper.gameHeight * .0125f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                            (int)(Deeper.gameWidth * .175f), (int)(Deeper.gameHeight * .1111f)),
                                            tintColor);
                            }

                            Deeper.spriteBatch.Draw(HUD_Skin.InvImageBG,
    new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X),
    (int)(Deeper.gameHeight * .0125f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
    (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
    Color.White);

                            // A known cursed weapon gets the spinning cursed badge. Otherwise a
                            // known weapon with a positive damage or hit modifier gets the
                            // enchanted badge, and an unknown weapon gets neither.
                            if (weapon.wpn_known && weapon.wpn_cursed && weapon.wpn_alive)
                            {
                               
                                    Deeper.spriteBatch.Draw(Texture.cursed,
                                    new Rectangle((int)(Deeper.gameWidth * .04125f + InvUpperLeft.X),
                                     (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                    (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                                    new Rectangle(000, 0, 80, 80), Color.White, InvRotation,
                                    new Vector2(40, 40), SpriteEffects.None, 0);    

                            }
                            else if (weapon.wpn_known && weapon.wpn_alive)
                            {
                                if (weapon.wpn_damModifier > 0 || weapon.wpn_hitModifier > 0)
                                {
                                    Deeper.spriteBatch.Draw(Texture.enchanted,
                                        new Rectangle((int)(Deeper.gameWidth * .04125f + InvUpperLeft.X),
                                        (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                        (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                                        new Rectangle(000, 0, 80, 80), Color.White, InvRotation,
                                        new Vector2(40, 40), SpriteEffects.None, 0);
                                }
                            }
                            
                            // Each branch under the live check assigns both weapName and color
                            // before they are used.
                            string weapName;
                            Color color;
                            if (weapon.wpn_alive)
                            {
                                // Melee names ("none" ammo) start white. A known cursed weapon
                                // turns red, but the later checks turn any known positive modifier
                                // light green, so green wins when both apply.
                                if (weapon.wpn_ammoName == "none")
                                {
                                    weapName = weapon.wpn_name;
                                    color = Color.White;
                                    if (weapon.wpn_cursed && weapon.wpn_known)
                                        color = Color.Red;
                                    if (weapon.wpn_known && weapon.wpn_damModifier > 0)
                                        color = Color.LightGreen;
                                    if (weapon.wpn_known && weapon.wpn_hitModifier > 0)
                                        color = Color.LightGreen;
                                }
                                else
                                    if (weapon.wpn_ammo > 0)
                                    {
                                        // A ranged weapon with ammo reads "<name> with
                                        // <ammoName>". An s is added when ammo is above one: 1
                                        // gives no s, 2 adds it.
                                        weapName = weapon.wpn_name + " with ";
                                        if (weapon.wpn_ammo == 1)
                                            weapName = weapName + weapon.wpn_ammoName;
                                        else
                                            weapName = weapName + weapon.wpn_ammoName + "s";
                                        color = Color.White;
                                    }
                                    else
                                    {
                                        // A ranged weapon with no ammo left shows just its name in
                                        // white.
                                        weapName = weapon.wpn_name;
                                        color = Color.White;
                                    }

                                // The selected row also shows the damage dice as "NdM", so
                                // wpn_numberDie 2 and wpn_damageDie 6 give "2d6", in a frame at
                                // the row's right end.
                                if (slotCounter == InvSlot)
                                {
                                    Deeper.spriteBatch.Draw(HUD_Skin.InvDamFrame,
                                        new Rectangle((int)(Deeper.gameWidth * .1865625f + InvUpperLeft.X),
                                        (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                        (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .055556f)),
                                        Color.White);
                                    Deeper.spriteBatch.DrawString(InvFont, weapon.wpn_numberDie.ToString() +"d" +
                                        weapon.wpn_damageDie.ToString(),
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .194375f + 1,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                        Color.Black, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                    Deeper.spriteBatch.DrawString(InvFont, weapon.wpn_numberDie.ToString() + "d" +
                                        weapon.wpn_damageDie.ToString(),
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .194375f,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                        Color.White, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                    // For melee weapons the modifier text is "+?" until known,
                                    // then "+0", then "+N" for a positive value. A negative value
                                    // keeps its own minus sign, so −2 gives "-2 DMG".
                                    string DamMod;
                                    string HitMod;
                                    if (weapon.wpn_ammoName == "none")
                                    {
                                        DamMod = "+? DMG";
                                        HitMod = "+? HIT";
                                        if (weapon.wpn_known)
                                        {
                                            DamMod = "+0 DMG";
                                            HitMod = "+0 HIT";
                                        }
                                        if (weapon.wpn_known && weapon.wpn_damModifier > 0)
                                        {
                                            DamMod = "+" + weapon.wpn_damModifier.ToString() + " DMG";
                                        }
                                        if (weapon.wpn_known && weapon.wpn_hitModifier > 0)
                                        {
                                            HitMod = "+" + weapon.wpn_hitModifier.ToString() + " HIT";
                                        }
                                        if (weapon.wpn_known && weapon.wpn_damModifier < 0)
                                        {
                                            DamMod = weapon.wpn_damModifier.ToString() + " DMG";
                                        }
                                        if (weapon.wpn_known && weapon.wpn_hitModifier < 0)
                                        {
                                            HitMod = weapon.wpn_hitModifier.ToString() + " HIT";
                                        }
                                        // One frame holds both modifier strings, because they
                                        // share the same spot and take turns becoming visible.
                                        Deeper.spriteBatch.Draw(HUD_Skin.InvDamFrame,
                                            new Rectangle((int)(Deeper.gameWidth * .0928125f + InvUpperLeft.X),
                                            (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                            (int)(Deeper.gameWidth * .09375f), (int)(Deeper.gameHeight * .055556f)),
                                            Color.White);
                                        // DMG and HIT are drawn at the same spot with opposite
                                        // alpha, 255 − BonusColor and BonusColor. As BonusNumber
                                        // sweeps, the row shifts between showing the damage and
                                        // the hit modifier.
                                        Deeper.spriteBatch.DrawString(InvFont, DamMod,
                                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .09671875f + 1,
                                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                            new Color(0, 0, 0, 255 - BonusColor),
                                            0, new Vector2(0, 0),
                                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                        Deeper.spriteBatch.DrawString(InvFont, DamMod,
                                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .09671875f,
                                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                            new Color(255 - BonusColor, 255 - BonusColor, 255 - BonusColor, 255 - BonusColor),
                                            0, new Vector2(0, 0),
                                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                        Deeper.spriteBatch.DrawString(InvFont, HitMod,
                                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .09671875f + 1,
                                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                            new Color(0, 0, 0, BonusColor),
                                            0, new Vector2(0, 0),
                                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                        Deeper.spriteBatch.DrawString(InvFont, HitMod,
                                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .09671875f,
                                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                            new Color(BonusColor, BonusColor, BonusColor, BonusColor),
                                            0, new Vector2(0, 0),
                                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                    }
                                }
                                // Ranged weapons pass their ammo as the quantity, so
                                // DrawInventoryItem shows the count; melee weapons pass 1, which
                                // shows none.
                                if (weapon.wpn_ammoName != "none")
                                    DrawInventoryItem(weapon.wpn_sprite, slotCounter, weapon.wpn_ammo, weapName, color, weapon.wpn_currentframe);
                                else
                                    DrawInventoryItem(weapon.wpn_sprite, slotCounter, 1, weapName, color, weapon.wpn_currentframe);
                                
                                // An equipped weapon gets an "E" badge in the usual badge spot.
                                if (weapon.wpn_equiped)
                                {
                                    Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                                        new Rectangle((int)(Deeper.gameWidth * .04125f + InvUpperLeft.X),
                                        (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                        (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                                        Color.White);

                                    Deeper.spriteBatch.DrawString(InvFont, "E",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f + 1,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                        Color.Black, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                                    Deeper.spriteBatch.DrawString(InvFont, "E",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                        Color.White, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                }

                                // A ranged row has an ammo count frame in the usual spot when ammo
                                // is above one, so the R moves left in that case.
                                if (HUD_ReadyItem.readyPage == 5 && HUD_ReadyItem.readySlot == slotCounter)
                                {
                                    if (weapon.wpn_ammo <= 1)
                                    {
                                        Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                                            new Rectangle((int)(Deeper.gameWidth*.04285f + InvUpperLeft.X),
                                            (int)(Deeper.gameHeight*.066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                            (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                                            Color.White);

                                        Deeper.spriteBatch.DrawString(InvFont, "R",
                                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f + 1,
                                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                            Color.Black, 0, new Vector2(0, 0),
                                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                                        Deeper.spriteBatch.DrawString(InvFont, "R",
                                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f,
                                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                            Color.White, 0, new Vector2(0, 0),
                                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                    }
                                    else
                                    {
                                        Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                                            new Rectangle((int)(Deeper.gameWidth*.0115625f + InvUpperLeft.X),
                                            (int)(Deeper.gameHeight*.066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                            (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                                            Color.White);

                                        Deeper.spriteBatch.DrawString(InvFont, "R",
                                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0195313f + 1,
                                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                            Color.Black, 0, new Vector2(0, 0),
                                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                                        Deeper.spriteBatch.DrawString(InvFont, "R",
                                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0195313f,
                                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                            Color.White, 0, new Vector2(0, 0),
                                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                    }
                                }

                                // slotCounter advances in both branches, so empty slots still take
                                // up a row.
                                slotCounter++;
                            }
                            else
                            {
                                slotCounter++;
                            }
                        }
                        break;
                    case 6:
                        foreach (ArmourInit armor in invArmours)
                        {
                            string itemName = "";
                            // Armour text starts white; the checks below can turn it red or light
                            // green.
                            Color color = Color.White;
                            if (slotCounter == InvSlot)
                            {
                                Deeper.spriteBatch.Draw(HUD_Skin.InvScrollBar,
                                            new Rectangle((int)(Deeper.gameWidth * .075f + InvUpperLeft.X),
                                            (int)(Deeper.gameHeight * .0125f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                            (int)(Deeper.gameWidth * .175f), (int)(Deeper.gameHeight * .1111f)),
                                            tintColor);
                            }

                            Deeper.spriteBatch.Draw(HUD_Skin.InvImageBG,
                                new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X),
                                (int)(Deeper.gameHeight * .0125f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                                Color.White);
                            
                            // Armour always shows arm_name, whether or not the piece is known.
                            itemName = armor.arm_name;
                            // Known, cursed, live armour turns red and gets the spinning cursed
                            // badge.
                            if (armor.arm_known && armor.arm_cursed && armor.arm_alive)
                            {
                                color = Color.Red;
                                Deeper.spriteBatch.Draw(Texture.cursed,
                                     new Rectangle((int)(Deeper.gameWidth * .04125f + InvUpperLeft.X),
                                     (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                    (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                                    new Rectangle(000, 0, 80, 80), Color.White, InvRotation,
                                    new Vector2(40, 40), SpriteEffects.None, 0);    
                            }

                            if (armor.arm_known && armor.arm_modifier < 0 && armor.arm_cursed == false)
                            {
                                color = Color.White;
                            }

                            // Known live armour with a positive modifier gets the enchanted badge
                            // and light green. Because this check runs last, green overrides the
                            // red of a known cursed piece.
                            if (armor.arm_known && armor.arm_alive && armor.arm_modifier > 0)
                            {
                                    Deeper.spriteBatch.Draw(Texture.enchanted,
                                        new Rectangle((int)(Deeper.gameWidth * .04125f + InvUpperLeft.X),
                                        (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                        (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                                        new Rectangle(000, 0, 80, 80), Color.White, InvRotation,
                                        new Vector2(40, 40), SpriteEffects.None, 0);
                                color = Color.LightGreen;
                            }
                            
                            if (armor.arm_alive)
                            {
                                // The colour chosen above is passed as the text colour, and
                                // quantity 1 means no count badge.
                                DrawInventoryItem(armor.arm_sprite, slotCounter, 1, itemName, color, armor.arm_currentframe);

                                if (slotCounter == InvSlot && armor.arm_alive)
                                {
                                    // Same scheme as the weapon modifiers: "+?" until known, then
                                    // "+0", "+N", or the value with its own minus sign, such as
                                    // "-1".
                                    string modText = "+?";
                                    if (armor.arm_known)
                                    {
                                        modText = "+0";
                                        if (armor.arm_modifier > 0)
                                            modText = "+" + armor.arm_modifier.ToString();
                                        if (armor.arm_modifier < 0)
                                            modText = armor.arm_modifier.ToString();
                                    }

                                    Deeper.spriteBatch.Draw(HUD_Skin.InvDamFrame,
                                        new Rectangle((int)(Deeper.gameWidth * .1865625f + InvUpperLeft.X),
                                        (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                        (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .055556f)),
                                        Color.White);
                                    Deeper.spriteBatch.DrawString(InvFont, modText,
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .194375f + 1,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                        Color.Black, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                    Deeper.spriteBatch.DrawString(InvFont, modText,
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .194375f,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                        Color.White, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                    // A second frame shows the base armour value as "AC: "
                                    // followed by arm_basemod.
                                    Deeper.spriteBatch.Draw(HUD_Skin.InvDamFrame,
                                        new Rectangle((int)(Deeper.gameWidth * .0928125f + InvUpperLeft.X),
                                        (int)(Deeper.gameHeight * .066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                        (int)(Deeper.gameWidth * .09375f), (int)(Deeper.gameHeight * .055556f)),
                                        Color.White);
                                    Deeper.spriteBatch.DrawString(InvFont, "AC: " + armor.arm_basemod,
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .09671875f + 1,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                        Color.Black, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                    Deeper.spriteBatch.DrawString(InvFont, "AC: " + armor.arm_basemod,
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .09671875f,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                        Color.White, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                }

                                // Equipped armour gets an "E" badge in the usual badge spot.
                                if (armor.arm_equiped)
                                {
                                    Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                                        new Rectangle((int)(Deeper.gameWidth*.04125f + InvUpperLeft.X),
                                        (int)(Deeper.gameHeight*.066667f + slotCounter * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                        (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                                        Color.White);

                                    Deeper.spriteBatch.DrawString(InvFont, "E",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f + 1,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f) + 1),
                                        Color.Black, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                                    Deeper.spriteBatch.DrawString(InvFont, "E",
                                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f,
                                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + slotCounter * (Deeper.gameHeight * 0.1111f)),
                                        Color.White, 0, new Vector2(0, 0),
                                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                                }
                                slotCounter++;
                            }
                            else
                            {
                                slotCounter++;
                            }
                        }
                        break;
                }

                // The action hint is drawn last, over the rows. It shows nothing while
                // CurrentAction or ActionCount is 0.
                DrawActionButtons();
            } //End is not closed
        }

        /// <summary>
        /// Draws one item's sprite, any stack count, and its wrapped name at row `position`.
        /// Sprites are read as horizontal strips of 80×80 frames, so currentFrame 2 uses source x
        /// 160. Potions (page 1) get a pile of copies that grows with quantity; every other page
        /// gets one frame plus a number badge.
        /// </summary>
        static void DrawInventoryItem(Texture2D image, int position, int quantity, string description, Color textColor, int currentFrame)
        {
            // Same geometry as the InvImageBG square in Draw, so the sprite fills that square.
            Rectangle itemPosition = new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X),
                                (int)(Deeper.gameHeight * .0125f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                                (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f));
            Rectangle imageFrame = new Rectangle(currentFrame * 80, 000, 80, 80);
            // Names are wrapped at 210 measured units; see parseName.
            string itemName =parseName(description, 210);
            
            if (InvPage == 1)
            {
                // Quantities 1 to 4 choose a pile. Quantity 1 is the current frame alone; 2, 3 and
                // 4 add one, two and three copies cropped to the sprite's (20, 20, 60, 60) area at
                // .75 size, then a full-size copy on top. A quantity of 0 or below matches no case
                // and draws no sprite.
                switch (quantity)
                {
                    case 1:
                        Deeper.spriteBatch.Draw(image,
                            new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X),
                            (int)(Deeper.gameHeight * .0125f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                            (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                            imageFrame, Color.White);
                        break;
                    case 2:
                        Deeper.spriteBatch.Draw(image,
                            new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X),
                            (int)(Deeper.gameHeight * .0135f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                            (int)(Deeper.gameWidth * .046875), (int)(Deeper.gameHeight * .08333f)),
                            new Rectangle(20, 20, 60, 60), Color.White);

                        Deeper.spriteBatch.Draw(image,
                            new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X), (int)(Deeper.gameHeight * .0125f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                            (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                            Color.White);
                        break;
                    case 3:
                        // The first cropped copy for three and four sits further right, at .025625
                        // of width, so the copies fan out rather than overlap exactly.
                        Deeper.spriteBatch.Draw(image,
                            new Rectangle((int)(Deeper.gameWidth * .025625f + InvUpperLeft.X), (int)(Deeper.gameHeight * .0135f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                            (int)(Deeper.gameWidth * .046875), (int)(Deeper.gameHeight * .08333f)),
                            new Rectangle(20, 20, 60, 60), Color.White);

                        Deeper.spriteBatch.Draw(image,
                            new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X), (int)(Deeper.gameHeight * .0135f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                            (int)(Deeper.gameWidth * .046875), (int)(Deeper.gameHeight * .08333f)),
                            new Rectangle(20, 20, 60, 60), Color.White);

                        Deeper.spriteBatch.Draw(image,
                            new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X), (int)(Deeper.gameHeight * .0125f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                            (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                            Color.White);
                        break;
                    case 4:
                        Deeper.spriteBatch.Draw(image,
                            new Rectangle((int)(Deeper.gameWidth * .025625f + InvUpperLeft.X), (int)(Deeper.gameHeight * .0135f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                            (int)(Deeper.gameWidth * .046875), (int)(Deeper.gameHeight * .08333f)),
                            new Rectangle(20, 20, 60, 60), Color.White);

                        Deeper.spriteBatch.Draw(image,
                            new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X), (int)(Deeper.gameHeight * .0135f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                            (int)(Deeper.gameWidth * .046875), (int)(Deeper.gameHeight * .08333f)),
                            new Rectangle(20, 20, 60, 60), Color.White);

                        // The third cropped copy for four is placed at .039 of width and slightly
                        // lower, extending the fan.
                        Deeper.spriteBatch.Draw(image,
                            new Rectangle((int)(Deeper.gameWidth * .039f + InvUpperLeft.X), (int)(Deeper.gameHeight * .015f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                            (int)(Deeper.gameWidth * .046875), (int)(Deeper.gameHeight * .08333f)),
                            new Rectangle(20, 20, 60, 60), Color.White);

                        Deeper.spriteBatch.Draw(image,
                            new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X), (int)(Deeper.gameHeight * .0125f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                            (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                            Color.White);
                        break;
                }
                //The extra
                if (quantity >= 5)
                {
                    // Five or more use one fixed pile of three cropped copies and two full copies,
                    // so 5 and 50 look alike apart from the number.
                    Deeper.spriteBatch.Draw(image,
                        new Rectangle((int)(Deeper.gameWidth * .025625f + InvUpperLeft.X), (int)(Deeper.gameHeight * .0135f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                        (int)(Deeper.gameWidth * .046875), (int)(Deeper.gameHeight * .08333f)),
                        new Rectangle(20, 20, 60, 60), Color.White);

                    Deeper.spriteBatch.Draw(image,
                        new Rectangle((int)(Deeper.gameWidth * .01f + InvUpperLeft.X), (int)(Deeper.gameHeight * .0135f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                        (int)(Deeper.gameWidth * .046875), (int)(Deeper.gameHeight * .08333f)),
                        new Rectangle(20, 20, 60, 60), Color.White);

                    Deeper.spriteBatch.Draw(image,
                        new Rectangle((int)(Deeper.gameWidth * .039f + InvUpperLeft.X), (int)(Deeper.gameHeight * .015f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                        (int)(Deeper.gameWidth * .046875), (int)(Deeper.gameHeight * .08333f)),
                        new Rectangle(20, 20, 60, 60), Color.White);

                    // The two full-size copies are offset to .00218 and .017 of width, giving the
                    // larger pile its spread.
                    Deeper.spriteBatch.Draw(image,
                        new Rectangle((int)(Deeper.gameWidth * .00218f + InvUpperLeft.X), (int)(Deeper.gameHeight * .0125f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                        (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                        Color.White);

                    Deeper.spriteBatch.Draw(image,
                        new Rectangle((int)(Deeper.gameWidth * .017f + InvUpperLeft.X), (int)(Deeper.gameHeight * .013f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                        (int)(Deeper.gameWidth * .0625f), (int)(Deeper.gameHeight * .1111f)),
                        Color.White);

                    // The count badge appears only above five, so exactly five shows the pile with
                    // no number.
                    if(quantity>5)
                    {
                        Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                            new Rectangle((int)(Deeper.gameWidth*.04125f + InvUpperLeft.X),
                            (int)(Deeper.gameHeight*.066667f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                            (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                            Color.White);
                    }

                    // Counts of 6–9 sit in the usual badge spot. Counts of 10 or more move left to
                    // .04296875 of width to make room for two digits.
                    if (quantity>5 && quantity < 10)
                    {
                        Deeper.spriteBatch.DrawString(InvFont, quantity.ToString(),
                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f + 1,
                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + position * (Deeper.gameHeight * 0.1111f) + 1),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                        Deeper.spriteBatch.DrawString(InvFont, quantity.ToString(),
                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f,
                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + position * (Deeper.gameHeight * 0.1111f)),
                            Color.White, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                    }
                    if (quantity >= 10)
                    {
                        Deeper.spriteBatch.DrawString(InvFont, quantity.ToString(),
                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .04296875f + 1,
                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + position * (Deeper.gameHeight * 0.1111f) + 1),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                        Deeper.spriteBatch.DrawString(InvFont, quantity.ToString(),
                            new Vector2(InvUpperLeft.X + Deeper.gameWidth * .04296875f,
                            InvUpperLeft.Y + Deeper.gameHeight * .06944f + position * (Deeper.gameHeight * 0.1111f)),
                            Color.White, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                    }
                }
            }
            else
            {
                // Pages other than potions draw just the current animation frame in the row's
                // image square.
                Deeper.spriteBatch.Draw(image, itemPosition, imageFrame, Color.White);

                // Counts of 2–9 get a badge in the usual spot, and 10 or more are shifted left for
                // two digits. Quantity 1 shows no badge.
                if (quantity > 1 && quantity < 10)
                {
                    Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                        new Rectangle((int)(Deeper.gameWidth * .04125f + InvUpperLeft.X),
                        (int)(Deeper.gameHeight * .066667f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                        (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                        Color.White);

                    Deeper.spriteBatch.DrawString(InvFont, quantity.ToString(),
                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f + 1,
                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + position * (Deeper.gameHeight * 0.1111f) + 1),
                        Color.Black, 0, new Vector2(0, 0),
                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                    Deeper.spriteBatch.DrawString(InvFont, quantity.ToString(),
                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .0507813f,
                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + position * (Deeper.gameHeight * 0.1111f)),
                        Color.White, 0, new Vector2(0, 0),
                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                }
                if (quantity >= 10)
                {
                    Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame,
                        new Rectangle((int)(Deeper.gameWidth*.04125f + InvUpperLeft.X),
                        (int)(Deeper.gameHeight*.066667f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y),
                        (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .055556f)),
                        Color.White);

                    Deeper.spriteBatch.DrawString(InvFont, quantity.ToString(),
                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .04296875f + 1,
                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + position * (Deeper.gameHeight * 0.1111f) + 1),
                        Color.Black, 0, new Vector2(0, 0),
                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                    Deeper.spriteBatch.DrawString(InvFont, quantity.ToString(),
                        new Vector2(InvUpperLeft.X + Deeper.gameWidth * .04296875f,
                        InvUpperLeft.Y + Deeper.gameHeight * .06944f + position * (Deeper.gameHeight * 0.1111f)),
                        Color.White, 0, new Vector2(0, 0),
                        (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                }
            }

            // The name goes to the right of the image square: a black shadow one pixel down and
            // right, then the face in textColor.
            Deeper.spriteBatch.DrawString(InvFont, itemName,
                        new Vector2((int)(Deeper.gameWidth * .08f + InvUpperLeft.X) + 1,
                        (int)(Deeper.gameHeight * .01f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y) + 1),
                        Color.Black, 
                        0, new Vector2(0, 0),
                        (float)Deeper.gameHeight / 720,
                        SpriteEffects.None, 0);
             Deeper.spriteBatch.DrawString(InvFont, itemName,
                        new Vector2((int)(Deeper.gameWidth * .08f + InvUpperLeft.X),
                        (int)(Deeper.gameHeight * .01f + position * (Deeper.gameHeight * 0.1111f) + InvUpperLeft.Y)),
                        textColor,
                        0, new Vector2(0, 0),
                        (float)Deeper.gameHeight / 720,
                        SpriteEffects.None, 0);
        }

        /// <summary>
        /// Cross-fades between the current and pending action hints, drawn in the same spot with
        /// alpha 255 − ActionColor and ActionColor. At 0 only the current hint shows, and at 128
        /// both are about half visible. With a pad connected, actions 1, 2 and 3 show the X, B and
        /// A glyphs; otherwise they show the 1, 2 and 3 key images.
        /// </summary>
        static void DrawActionButtons()
        {
            if (CurrentAction != 0 && ActionCount > 0)
            {
                // Capabilities are read on every draw, so the glyphs switch as soon as a pad is
                // plugged in or pulled out.
                GamePadCapabilities Caps = GamePad.GetCapabilities(Deeper.controllingPlayer);

                switch (CurrentAction)
                {
                    case 1:
                        if(Caps.IsConnected)
                            Deeper.spriteBatch.Draw(HUD_Skin.ActionX,
                            new Rectangle((int)(InvUpperLeft.X + Deeper.gameWidth * .02125f), (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f),
                            (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .05556f)),
                            new Color(255 - ActionColor, 255 - ActionColor, 255 - ActionColor, 255 - ActionColor));
                        else
                        Deeper.spriteBatch.Draw(HUD_Skin.Action1,
                            new Rectangle((int)(InvUpperLeft.X + Deeper.gameWidth * .02125f), (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f),
                            (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .05556f)),
                            new Color(255 - ActionColor, 255 - ActionColor, 255 - ActionColor, 255 - ActionColor));
                        break;
                     case 2:
                        if(Caps.IsConnected)
                            Deeper.spriteBatch.Draw(HUD_Skin.ActionB,
                            new Rectangle((int)(InvUpperLeft.X + Deeper.gameWidth * .02125f), (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f),
                            (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .05556f)),
                            new Color(255 - ActionColor, 255 - ActionColor, 255 - ActionColor, 255 - ActionColor));
                        else
                        Deeper.spriteBatch.Draw(HUD_Skin.Action2,
                            new Rectangle((int)(InvUpperLeft.X + Deeper.gameWidth * .02125f), (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f),
                            (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .05556f)),
                            new Color(255 - ActionColor, 255 - ActionColor, 255 - ActionColor, 255 - ActionColor));
                        break;
                    case 3:
                        if(Caps.IsConnected)
                            Deeper.spriteBatch.Draw(HUD_Skin.ActionA,
                            new Rectangle((int)(InvUpperLeft.X + Deeper.gameWidth * .02125f), (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f),
                            (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .05556f)),
                            new Color(255 - ActionColor, 255 - ActionColor, 255 - ActionColor, 255 - ActionColor));
                        else
                        Deeper.spriteBatch.Draw(HUD_Skin.Action3,
                            new Rectangle((int)(InvUpperLeft.X + Deeper.gameWidth * .02125f), (int)(InvUpperLeft.Y +Deeper.gameHeight* .58f),
                            (int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .05556f)),
                            new Color(255 - ActionColor, 255 - ActionColor, 255 - ActionColor, 255 - ActionColor));
                        break;
                }

                // ActionPrompt is indexed with CurrentAction − 1, so CurrentAction must be 1 to 3
                // here; the guard above rules out 0.
                Deeper.spriteBatch.DrawString(InvFont, "- " + ActionPrompt[CurrentAction - 1],
                            new Vector2((int)(InvUpperLeft.X + Deeper.gameWidth * .0625f) + 2,
                            (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f) + 2),
                            new Color(000, 000, 000, 255 - ActionColor), 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                Deeper.spriteBatch.DrawString(InvFont, "- " + ActionPrompt[CurrentAction - 1],
                            new Vector2((int)(InvUpperLeft.X + Deeper.gameWidth * .0625f),
                            (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f)),
                            new Color(255 - ActionColor, 255 - ActionColor, 255 - ActionColor, 255 - ActionColor), 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);


                // The pending glyph picks X, B or A, or the 1, 2 or 3 keys, in the same way, but
                // its alpha rises with ActionColor.
                if (GamePad.GetCapabilities(Deeper.controllingPlayer).IsConnected)
                {
                    switch (PendingAction)
                    {
                        case 1:
                            Deeper.spriteBatch.Draw(HUD_Skin.ActionX,new Rectangle((int)(InvUpperLeft.X + Deeper.gameWidth * .02125f), (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f),(int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .05556f)),new Color(ActionColor, ActionColor, ActionColor, ActionColor));
                            break;
                        case 2:
                            Deeper.spriteBatch.Draw(HUD_Skin.ActionB,new Rectangle((int)(InvUpperLeft.X + Deeper.gameWidth * .02125f), (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f),(int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .05556f)),new Color(ActionColor, ActionColor, ActionColor, ActionColor));
                            break;
                        case 3:
                            Deeper.spriteBatch.Draw(HUD_Skin.ActionA,new Rectangle((int)(InvUpperLeft.X + Deeper.gameWidth * .02125f), (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f),(int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .05556f)),new Color(ActionColor, ActionColor, ActionColor, ActionColor));
                        break;
                    }
                }
                else
                { 
                    switch(PendingAction)
                    {
                        case 1:
                            Deeper.spriteBatch.Draw(HUD_Skin.Action1,new Rectangle((int)(InvUpperLeft.X + Deeper.gameWidth * .02125f), (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f),(int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .05556f)),	new Color(ActionColor, ActionColor, ActionColor, ActionColor));
                        break;
                        case 2:
                            Deeper.spriteBatch.Draw(HUD_Skin.Action2,new Rectangle((int)(InvUpperLeft.X + Deeper.gameWidth * .02125f), (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f),(int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .05556f)),new Color(ActionColor, ActionColor, ActionColor, ActionColor));
                        break;
                        case 3:
                            Deeper.spriteBatch.Draw(HUD_Skin.Action3,new Rectangle((int)(InvUpperLeft.X + Deeper.gameWidth * .02125f), (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f),(int)(Deeper.gameWidth * .03125f), (int)(Deeper.gameHeight * .05556f)),new Color(ActionColor, ActionColor, ActionColor, ActionColor));
                        break;
                    }
                }
                
                // PendingAction is used as an index in the same way. The code only ever sets it to
                // 1, 2 or 3.
                Deeper.spriteBatch.DrawString(InvFont, "- " + ActionPrompt[PendingAction - 1],
                            new Vector2((int)(InvUpperLeft.X + Deeper.gameWidth * .0625f) + 2,
                            (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f) + 2),
                            new Color(000, 000, 000, ActionColor), 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                Deeper.spriteBatch.DrawString(InvFont, "- " + ActionPrompt[PendingAction - 1],
                            new Vector2((int)(InvUpperLeft.X + Deeper.gameWidth * .0625f),
                            (int)(InvUpperLeft.Y + Deeper.gameHeight * .58f)),
                            new Color(ActionColor, ActionColor, ActionColor, ActionColor), 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// Greedy word wrap. Words go onto the current line until the measured line plus the next
        /// word exceeds maxLength; then the line is moved to the output with a newline. The test
        /// uses the length of the vector MeasureString returns, which combines width and height, so
        /// a 200 by 30 string measures about 202. It uses InvFont, so LoadContent must have run
        /// first.
        /// </summary>
        public static string parseName(string name, int maxLength)
        {
            string parsedStr = string.Empty;
            string parsedStr2 = string.Empty;

            // Splitting on single spaces turns a double space into an empty word, which adds one
            // extra space. A null name throws here.
            foreach (string str in name.Split(' '))
            {
                // The measured text already carries the trailing space of the last word on the
                // line. A first word wider than the limit on its own makes the output start with
                // an empty line, because the flush happens before that word is added.
                if (InvFont.MeasureString(parsedStr + str).Length() > maxLength)
                {
                    parsedStr2 += parsedStr + '\n';
                    parsedStr = string.Empty;
                }
                // Every word keeps a trailing space, so each line, and the whole result, ends with
                // one.
                parsedStr += str + ' ';
            }
            // The last, unflushed line is appended without a newline. An empty name returns a
            // single space.
            return parsedStr2 + parsedStr;
        }
    }
}
