/*
 * Renders one frame of dungeon play: either the tutorial view or the hero-centred map, then the
 * hero with armour, weapon and status overlays, room darkness, monsters, mist, the minimap, HUD
 * panels, messages and modal screens. While drawing it also advances several frame timers (hero
 * animation, falling, smoke, fire, sleep and confusion), and some of these change game state:
 * finishing a fall or the tutorial drop raises level and sets buildMap to 0. The map, doors and
 * darkness overlays share one origin formula that puts the hero's tile at 37.5% across and 41.67%
 * down the screen, so they line up. It also rewrites FOWGrid around the hero every frame. It
 * issues spriteBatch draws without calling Begin or End, so the caller must already have begun the
 * batch.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using DungeonDeeper.HUD;
using DungeonDeeper.InGameBG;

namespace DungeonDeeper
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called with the frame's GameTime. The elapsed milliseconds drive every timer here, so
        /// each extra call in a frame would speed those animations up.
        /// </summary>
        private void DrawGame(GameTime gameTime)
        {
            // First tile of the visible window: hero X minus 12, clamped to 0..27, and hero Y
            // minus 7, clamped to 0..15. A hero at (5, 20) gives (0, 13), and a hero at (40, 3)
            // gives (27, 0).
            Vector2 startTile = new Vector2(MathHelper.Max(MathHelper.Min((float)(int)ourHero.obj_position.X - 12, 27), 0), MathHelper.Max(MathHelper.Min((float)(int)ourHero.obj_position.Y - 7, 15), 0));
            // ContentManager caches assets by name, so after the first frame these per-frame loads
            // return the asset that is already loaded.
            SpriteFont spriteFont = Content.Load<SpriteFont>("Font//scrollFont");
            // Armour and weapon overlays are looked up by the equipped item's name, so each name
            // needs a matching asset under Hero/Armour or Hero/Weapon, or Load throws.
            Texture2D armorUsed = Content.Load<Texture2D>("Hero//Armour//Hero " + ourHero.obj_Armour.arm_name);
            Texture2D wpnUsed = Content.Load<Texture2D>("Hero//Weapon//Hero " + ourHero.obj_Weapon.wpn_name);
            // While a projectile waits for a direction, the weapon overlay shows what is about to
            // be fired instead of the equipped weapon. If several pending projectiles match, the
            // last one in mapProjectile decides.
            foreach (Projectile entry in mapProjectile)
            {
                if (entry.prj_alive == true)
                {
                    if (entry.prj_direction == "Pending")
                    {
                        // Ammunition names show the weapon in the ready slot, taken from invWeapon
                        // at HUD_ReadyItem.readySlot.
                        if (entry.prj_name == "stone" || entry.prj_name == "arrow" || entry.prj_name == "tipped arrow" || entry.prj_name == "bolt")
                        {
                            wpnUsed = Content.Load<Texture2D>("Hero//Weapon//Hero " + invWeapon[HUD_ReadyItem.readySlot].wpn_name);
                        }
                    }
                    if (entry.prj_direction == "Pending")
                    {
                        // Spell names load a weapon asset named after the projectile itself, for
                        // example "Hero fireball".
                        if (entry.prj_name == "fireball" || entry.prj_name == "Magic Missile" || entry.prj_name == "Tornado")
                        {
                            wpnUsed = Content.Load<Texture2D>("Hero//Weapon//Hero " + entry.prj_name);
                        }
                    }
                }
            }
            // The falling sheet follows the armour: Clothing and Leather have their own sheets,
            // and any other armour uses the plain one.
            Texture2D txtFalling;
            if (ourHero.obj_Armour.arm_name == "Clothing")
            {
                txtFalling = Content.Load<Texture2D>("Hero//Falling_Hero_Clothing");
            }
            else if (ourHero.obj_Armour.arm_name == "Leather")
            {
                txtFalling = Content.Load<Texture2D>("Hero//Falling_Hero_Leather");
            }
            else
            {
                txtFalling = Content.Load<Texture2D>("Hero//Falling_Hero");
            }
            // The fog background fills the whole screen first, so any area the map leaves undrawn
            // shows it.
            spriteBatch.Draw(Texture.backGroundFOW, totalScreen, Color.White);
            // The tutorial view is used on level 0, and also on level 1 while buildMap is still 0.
            // That is the state left just after the tutorial drop raises level and clears
            // buildMap.
            if (level == 0 || (buildMap == 0 && level == 1))//tutorial
            {
                // The tutorial map scrolls with a window starting 12 tiles left of and 7 tiles
                // above the hero, clamped only at 0, and is placed at the fixed
                // gridStartWidth/gridStartHeight origin.
                DrawtheMap(gameTime, new Vector2(MathHelper.Max(ourHero.obj_position.X - 12, 0), MathHelper.Max(ourHero.obj_position.Y - 7, 0)), blockWidth, blockHeight, gridStartWidth, gridStartHeight, false, false);
                // The overlay switches from preTutorial to postTutorial once tutorial.hasSearched
                // is true.
                if (tutorial.hasSearched == false)
                {
                    spriteBatch.Draw(Texture.preTutorial, new Rectangle((int)(0.1f * gameWidth), (int)(0.1f * gameHeight), (int)(0.8f * gameWidth), (int)(0.8f * gameHeight)), Color.White);
                }
                else
                {
                    spriteBatch.Draw(Texture.postTutorial, new Rectangle((int)(0.1f * gameWidth), (int)(0.1f * gameHeight), (int)(0.8f * gameWidth), (int)(0.8f * gameHeight)), Color.White);
                }
                // The smoke frame advances once every 1000 ms and cycles 0, 1, 2, 3. genericTimer
                // only runs in the tutorial view. The frame selects the TutorialAnimated asset
                // drawn further down.
                genericTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (genericTimer >= 1000f)
                {
                    genericTimer = 0;
                    smokeFrame++;
                    if (smokeFrame == 4) { smokeFrame = 0; }
                }
            }
            else
            {
                // Outside the tutorial, the whole map is drawn from tile (0,0) with its origin
                // shifted so the hero's tile is centred at 37.5% of the width and 41.67% of the
                // height. With gameWidth 1280, blockWidth 64 and hero X 10, origin X is 480 - 32 -
                // 640 = -192, so tile 10 starts at 448 and is centred on 480.
                DrawtheMap(gameTime, new Vector2((int)(0), (int)(0)), blockWidth, blockHeight, (int)(gameWidth * 0.375f - blockWidth * 0.5f - ourHero.obj_position.X * blockWidth), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - ourHero.obj_position.Y * blockHeight), false, false);
            }
            // The skin frame is drawn over the map, and it is drawn again after the HUD panels
            // further down.
            spriteBatch.Draw(HUD_Skin.GameBG, totalScreen, Color.White);
            //advance animation
            ourHero.obj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // The hero animation steps one frame every obj_interval ms. The frame returns to 0 on
            // reaching obj_frameCount, and it stays on 0 while the hero is asleep, stoned or
            // frozen, because every step resets it.
            if (ourHero.obj_timer >= ourHero.obj_interval)
            {
                ourHero.obj_timer = 0;
                ourHero.obj_currentframe++;
                if (ourHero.obj_currentframe == ourHero.obj_frameCount || ourHero.obj_awake == false || ourHero.obj_stoned == true || ourHero.obj_frozen == true)
                {
                    ourHero.obj_currentframe = 0;//set back to idle
                    //heal him
                    if (ourHero.obj_behavior == "healing")
                    {
                        // Ending a heal clears the behaviour, restores the 800 ms interval and
                        // reloads the hero\natare sheet as the hero sprite.
                        ourHero.obj_behavior = "";//heal him too
                        ourHero.obj_interval = 800;//set this back to 800
                        ourHero.obj_sprite = Content.Load<Texture2D>("hero\\natare");
                    }
                }
                // While the hero is falling, fallFrame advances once per animation step. It drives
                // the shrinking hero drawn in the falling branch below.
                if (ourHero.obj_effected == "falling") //if falling
                {
                    fallFrame++;
                    if (fallFrame >= ourHero.obj_frameCount) //if we've reached the end of animation
                    {
                        // On the last step fallFrame is held at obj_frameCount, the state becomes
                        // "fell", and level++ with buildMap = 0 moves play on. Because this runs
                        // before any drawing, the same frame already draws the smallest shrunk
                        // hero.
                        fallFrame = ourHero.obj_frameCount; //stay at end of falling
                        ourHero.obj_effected = "fell";
                        buildMap = 0;
                        ourHero.obj_interval = 800;//set this back to 800
                        level++;//load the new level
                    }
                }
            }
            /////////////////////////////ALL ELEMENTS//////////////////////////
            Rectangle destinationRectangle = new Rectangle(0, 0, 0, 0);
            // sourceDestinationRectangle takes the body sprite and destinationRectangle takes the
            // armour and weapon overlays. They start out equal, but the tutorial drop can move the
            // body rectangle alone.
            Rectangle sourceDestinationRectangle = new Rectangle(0, 0, 0, 0);
            if (level == 0)
            {
                // On level 0 the hero sits in the grid at its offset from startTile, using
                // adjustedWidth-sized tiles, and is shifted a quarter tile right and a quarter
                // tile up.
                sourceDestinationRectangle = new Rectangle((int)(gridStartWidth + ((int)ourHero.obj_position.X - (int)startTile.X) * adjustedWidth + adjustedWidth * 0.25f), (gridStartHeight + (int)(((int)ourHero.obj_position.Y - (int)startTile.Y) * adjustedHeight) - (int)(adjustedHeight * 0.25)), adjustedWidth, adjustedHeight);
                destinationRectangle = new Rectangle((gridStartWidth + (int)(((int)ourHero.obj_position.X) - (int)startTile.X) * adjustedWidth + (int)(adjustedWidth * 0.25)), (gridStartHeight + (int)(((int)ourHero.obj_position.Y) - (int)startTile.Y) * adjustedHeight - (int)(adjustedHeight * 0.25)), adjustedWidth, adjustedHeight);
            }
            else
            {
                // On other levels the hero is always at the fixed screen spot that the map origin
                // was built around, raised a quarter block.
                destinationRectangle = new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - blockHeight * 0.25), blockWidth, blockHeight);
                sourceDestinationRectangle = new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - blockHeight * 0.25), blockWidth, blockHeight);
            }
            // The body frame is column obj_currentframe of a single row of sourceBlockDimension
            // squares.
            Rectangle sourceRectangle = new Rectangle(ourHero.obj_currentframe * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
            // Armour and weapon sheets are sampled with only two frames that alternate with the
            // body frame. For example, body frame 3 uses overlay frame 1.
            int heroSourceFrame = (ourHero.obj_currentframe) % 2;
            Rectangle sourceHeroArmRectangle = new Rectangle(heroSourceFrame * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
            ////////////////////TURN FOG OF WAR GREY IF QUAD VISIBLE/////////////////////////
            for (int m = -1; m < 2; m++)
            {
                for (int n = -1; n < 2; n++)
                {
                    // Each tile in the 3x3 block around the hero, with coordinates clamped to the
                    // map, is set to 1 unless it already holds 2. Tiles at 2, which the comment
                    // calls visible, are left unchanged.
                    if (FOWGrid[(int)MathHelper.Max(0, MathHelper.Min(mapWidth - 1, (int)ourHero.obj_position.X + n)), (int)MathHelper.Max(0, MathHelper.Min(mapHeight - 1, (int)ourHero.obj_position.Y + m))] == 2) //if the tile is visible
                    {
                        //hold	
                    }
                    else //tile is currently not visible
                    {
                        if (mapRoomVisible[heroQuad] == true || mapRoomVisible[heroQuad] == false)//For now we're changing all squares to greyed out
                        {
                            FOWGrid[(int)MathHelper.Max(0, MathHelper.Min(mapWidth - 1, (int)ourHero.obj_position.X + n)), (int)MathHelper.Max(0, MathHelper.Min(mapHeight - 1, (int)ourHero.obj_position.Y + m))] = 1;//turn tile back on the fog of war
                        }
                    }
                }
            }
            // The tutorial level draws only the first monster, armour and weapon slots, and only
            // while each is alive.
            if (level == 0 && monsters[0].obj_alive == true)
            {
                DrawMonster(gameTime, startTile, monsters[0]);
            }
            if (level == 0 && mapArmour[0].arm_alive == true)
            {
                DrawArmour(gameTime, startTile, mapArmour[0]);
            }
            if (level == 0 && mapWeapon[0].wpn_alive == true)
            {
                DrawWeapon(gameTime, startTile, mapWeapon[0]);
            }
            // These are the hero's column and row inside the visible window, equal to hero
            // position minus startTile. X below 12 gives X itself, X above 38 gives X - 27 (the
            // window is stuck at 27), and anything else gives 12. Hero X 40 gives 13, the same as
            // 40 minus startTile.X of 27. Y works the same way with 7, 22 and 15.
            int xCameraFocusQuad = 0;
            int yCameraFocusQuad = 0;

            if (ourHero.obj_position.X < 12f)//quadrant 1
            {
                xCameraFocusQuad = (int)ourHero.obj_position.X;
            }
            else if (ourHero.obj_position.X > 38f) //some number in quad 2
            {
                xCameraFocusQuad = (int)ourHero.obj_position.X - 27;
            }
            else//some number in quad 1
            {
                xCameraFocusQuad = 12;
            }

            if (ourHero.obj_position.Y < 7f)//quadrant 1
            {
                yCameraFocusQuad = (int)ourHero.obj_position.Y;
            }
            else if (ourHero.obj_position.Y > 22f)//some number in quad 2
            {
                yCameraFocusQuad = (int)ourHero.obj_position.Y - 15;
            }
            else//some number in quad1
            {
                yCameraFocusQuad = 7;
            }

            // Reaching tile (11, 3) on level 0 plays the tutorial drop instead of the normal hero.
            // fallingFrame steps every 200 ms. On reaching 14 it is held at 13 while level is
            // raised and buildMap reset, so a drop starting at frame 0 takes 14 steps, about 2800
            // ms.
            if (level == 0 && ourHero.obj_position == new Vector2(11, 3))//tutorial: on the tile, render then pause
            {
                tutorial.fallingInterval += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (tutorial.fallingInterval >= 200)
                {
                    tutorial.fallingFrame++;
                    tutorial.fallingInterval = 0;
                    if (tutorial.fallingFrame == 14)
                    {
                        tutorial.fallingFrame = 13;
                        level++;
                        buildMap = 0;
                    }
                }
                // The drop sprite sits in the hero's grid cell but a quarter tile lower, unlike
                // the quarter-up offset of the normal level-0 hero.
                sourceDestinationRectangle = new Rectangle((int)(gridStartWidth + ((int)ourHero.obj_position.X - (int)startTile.X) * adjustedWidth + adjustedWidth * 0.25f), (gridStartHeight + (int)(((int)ourHero.obj_position.Y - (int)startTile.Y) * adjustedHeight) + (int)(adjustedHeight * 0.25)), adjustedWidth, adjustedHeight);

                sourceRectangle = new Rectangle(tutorial.fallingFrame * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                spriteBatch.Draw(txtFalling, sourceDestinationRectangle, sourceRectangle, Color.White);
                // The tutorial overlay covers the central 80% of the screen throughout the drop.
                spriteBatch.Draw(Texture.TutorOverLay, new Rectangle((int)(0.1f * gameWidth), (int)(0.1f * gameHeight), (int)(0.8f * gameWidth), (int)(0.8f * gameHeight)), Color.White);
            }
            else
            {
                // Normal hero drawing is skipped while the hero is falling or has fallen; the
                // shrinking branch below draws it instead.
                if (ourHero.obj_effected != "falling" && ourHero.obj_effected != "fell")
                {
                    //draw the hero first
                    if (ourHero.obj_poisoned == true && ourHero.obj_stoned == false) //a poisoned hero is tinted green
                    {
                        // Poison tints only the body green, and the armour and weapon overlays
                        // stay untinted. A stoned hero skips this branch and the next, so neither
                        // body nor overlays are drawn, and the statue below is shown in their
                        // place.
                        spriteBatch.Draw(ourHero.obj_sprite, sourceDestinationRectangle, sourceRectangle, Color.Green);
                        spriteBatch.Draw(armorUsed, destinationRectangle, sourceHeroArmRectangle, Color.White);
                        spriteBatch.Draw(wpnUsed, destinationRectangle, sourceHeroArmRectangle, Color.White);
                    }
                    else
                    {
                        if (ourHero.obj_stoned == false)
                        {
                            spriteBatch.Draw(ourHero.obj_sprite, sourceDestinationRectangle, sourceRectangle, Color.White);
                            // While healing, only the body sheet is drawn, with no armour or
                            // weapon overlays.
                            if (ourHero.obj_behavior != "healing")
                            {
                                spriteBatch.Draw(armorUsed, destinationRectangle, sourceHeroArmRectangle, Color.White);
                                spriteBatch.Draw(wpnUsed, destinationRectangle, sourceHeroArmRectangle, Color.White);
                            }
                        }
                    }
                    //for flame pillar
                    if (ourHero.obj_onfire == true)
                    {
                        // The flame frame cycles 0..5 every 200 ms. onFireTimer only advances
                        // while the hero is on fire, so the animation resumes where it last
                        // stopped.
                        onFireTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        if (onFireTimer >= 200)
                        {
                            onFireTimer = 0;
                            onFireFrame++;
                            if (onFireFrame == 6) { onFireFrame = 0; }
                        }
                        Rectangle onFireSourceDestinationRectangle = new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - blockHeight * 0.25), blockWidth, blockHeight);
                        Rectangle onFireSourceRectangle = new Rectangle(onFireFrame * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                        spriteBatch.Draw(Texture.FlamePillar, onFireSourceDestinationRectangle, onFireSourceRectangle, Color.White);
                    }
                    //for frozen
                    if (ourHero.obj_frozen == true)
                    {
                        // The frozen, blind and statue overlays all use the hero's quarter-raised
                        // rectangle.
                        spriteBatch.Draw(Texture.Frozen, new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - blockHeight * 0.25), blockWidth, blockHeight), Color.White);
                    }
                    //for blindness
                    if (ourHero.obj_blind == true)
                    {
                        spriteBatch.Draw(Texture.Blind, new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - blockHeight * 0.25), blockWidth, blockHeight), Color.White);
                    }
                    //for entangled
                    if (ourHero.obj_entangled == true)
                    {
                        // The web is drawn on the unraised tile position, a quarter block lower
                        // than the other status overlays.
                        spriteBatch.Draw(Texture.web, new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f), blockWidth, blockHeight), Color.White);
                    }
                    if (ourHero.obj_stoned == true)
                    {
                        // The statue art depends on opt_playasNatare.
                        if (option.opt_playasNatare == false)
                        {
                            spriteBatch.Draw(Texture.HeroStatue, new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - blockHeight * 0.25), blockWidth, blockHeight), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(Texture.NatareStatue, new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - blockHeight * 0.25), blockWidth, blockHeight), Color.White);
                        }
                    }
                    // The sleep bubble frame cycles 0..2 once per 1000 ms. The timer runs whether
                    // or not the hero is asleep, and it uses > rather than >=, so a total of
                    // exactly 1000 ms waits for the next update.
                    int sleepInterval = 1000;
                    sleepTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (sleepTimer > sleepInterval)
                    {
                        sleepMod++; if (sleepMod == 3) { sleepMod = 0; }
                        sleepTimer = 0;
                    }
                    if (ourHero.obj_awake == false)
                    {
                        // The zzz bubble's top edge is one full block above the tile's centre
                        // line: half a block above the unraised tile and a quarter block above the
                        // drawn hero.
                        Rectangle zzzSourceDestinationRectangle = new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f), (int)(gameHeight * 0.41666666f - blockHeight * 1f), blockWidth, blockHeight);
                        Rectangle zzzSourceRectangle = new Rectangle(sleepMod * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                        spriteBatch.Draw(Texture.zzz, zzzSourceDestinationRectangle, zzzSourceRectangle, Color.White);
                    }
                }
                else
                {
                    // The falling hero shrinks toward its centre by blockWidth / 20 (integer
                    // division) per side for each fallFrame. With blockWidth 64 the step is 3, so
                    // at fallFrame 5 the rectangle moves 15 px in and is 64 - 30 = 34 px wide.
                    // After "fell", fallFrame stays at obj_frameCount, so the smallest size keeps
                    // being drawn.
                    sourceDestinationRectangle = new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f + blockWidth / 20 * fallFrame), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - blockHeight * 0.25 + blockHeight / 20 * fallFrame), blockWidth - blockWidth / 20 * fallFrame * 2, blockHeight - blockHeight / 20 * fallFrame * 2);
                    destinationRectangle = new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f + blockWidth / 20 * fallFrame), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - blockHeight * 0.25 + blockHeight / 20 * fallFrame), blockWidth - blockWidth / 20 * fallFrame * 2, blockHeight - blockHeight / 20 * fallFrame * 2);

                    // The body keeps its current animation frame and is scaled into the shrinking
                    // rectangle together with both overlays.
                    spriteBatch.Draw(ourHero.obj_sprite, sourceDestinationRectangle, sourceRectangle, Color.White);
                    spriteBatch.Draw(armorUsed, destinationRectangle, sourceHeroArmRectangle, Color.White);
                    spriteBatch.Draw(wpnUsed, destinationRectangle, sourceHeroArmRectangle, Color.White);
                }
                //if hero is confused
                if (ourHero.obj_confused == true && level > 0)
                {
                    // The confusion swirl, shown only above level 0, steps every 100 ms through
                    // frames 0..9. It is drawn over sourceDestinationRectangle, so during a fall
                    // it shrinks with the body.
                    confusionTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (confusionTimer >= 100)
                    {
                        confusionTimer = 0;
                        confusionFrame++;
                        if (confusionFrame > 9) { confusionFrame = 0; }
                    }
                    Rectangle confusedSourceRectangle = new Rectangle(confusionFrame * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                    spriteBatch.Draw(Texture.Confused, sourceDestinationRectangle, confusedSourceRectangle, Color.White);
                }
                //draw our missed and hit dart
                foreach (Projectile entry in mapProjectile)
                {
                    // Only projectiles named Miss or Hit are drawn here, never on level 0, and the
                    // zero vector is passed as the start tile.
                    if (entry.prj_alive == true && level != 0)
                    {
                        if (entry.prj_name == "Miss" || entry.prj_name == "Hit")
                        {
                            DrawProjectile(gameTime, new Vector2(0, 0), entry);
                        }
                    }
                }
                // Doors use the same origin as the non-tutorial map call, so they line up with
                // that map.
                DrawtheDoors(gameTime, new Vector2(0, 0), blockWidth, blockHeight, (int)(gameWidth * 0.375f - blockWidth * 0.5f - ourHero.obj_position.X * blockWidth), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - ourHero.obj_position.Y * blockHeight));
            }
            ////////////////////THIS DARKENS THE ROOM//////////////////////////////////////////
            int heroXBlackPos = (int)(gameWidth * 0.375f - blockWidth * 0.5f - ourHero.obj_position.X * blockWidth);
            // heroXBlackPos/heroYBlackPos are the same map origin again, so tile (x, y) is drawn
            // at origin + (x·blockWidth, y·blockHeight).
            int heroYBlackPos = (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - ourHero.obj_position.Y * blockHeight);
            // When the hero's current quad room is not visible, each of the nine tiles around and
            // under the hero gets its matching dark piece (UL, UC, UR, CL, CC, CR, BL, BC, BR),
            // but only if its gameGrid character is 'F', a digit, or one of X G Q q C o c. The
            // indices are not clamped, so these checks need the hero to have a neighbour within
            // gameGrid on every side.
            if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'F' || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] >= '0' && gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] <= '9') || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'X' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'G' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'q' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'C' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'o' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'c')))
            { spriteBatch.Draw(Texture.darkUL, new Rectangle(heroXBlackPos + (int)(ourHero.obj_position.X - 1) * blockWidth, heroYBlackPos + (int)(ourHero.obj_position.Y - 1) * blockHeight, blockWidth, blockHeight), Color.White); }
            if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'F' || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] >= '0' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] <= '9') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'X' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'G' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'C' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'c' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'o' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'q')))
            { spriteBatch.Draw(Texture.darkUC, new Rectangle(heroXBlackPos + (int)(ourHero.obj_position.X) * blockWidth, heroYBlackPos + (int)(ourHero.obj_position.Y - 1) * blockHeight, blockWidth, blockHeight), Color.White); }
            if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'F' || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] >= '0' && gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] <= '9') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'X' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'G' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'C' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'c' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'o' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'q')))
            { spriteBatch.Draw(Texture.darkUR, new Rectangle(heroXBlackPos + (int)(ourHero.obj_position.X + 1) * blockWidth, heroYBlackPos + (int)(ourHero.obj_position.Y - 1) * blockHeight, blockWidth, blockHeight), Color.White); }
            if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'F' || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] >= '0' && gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] <= '9') || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'X' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'G' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'Q' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'C' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'c' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'o' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'q')))
            { spriteBatch.Draw(Texture.darkCL, new Rectangle(heroXBlackPos + (int)(ourHero.obj_position.X - 1) * blockWidth, heroYBlackPos + (int)(ourHero.obj_position.Y) * blockHeight, blockWidth, blockHeight), Color.White); }
            if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'F' || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] >= '0' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] <= '9') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'X' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'G' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'Q' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'C' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'c' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'o' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'q')))
            { spriteBatch.Draw(Texture.darkCC, new Rectangle(heroXBlackPos + (int)(ourHero.obj_position.X) * blockWidth, heroYBlackPos + (int)(ourHero.obj_position.Y) * blockHeight, blockWidth, blockHeight), Color.White); }
            if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'F' || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] >= '0' && gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] <= '9') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'X' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'G' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'Q' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'C' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'c' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'o' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'q')))
            { spriteBatch.Draw(Texture.darkCR, new Rectangle(heroXBlackPos + (int)(ourHero.obj_position.X + 1) * blockWidth, heroYBlackPos + (int)(ourHero.obj_position.Y) * blockHeight, blockWidth, blockHeight), Color.White); }
            if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'F' || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] >= '0' && gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] <= '9') || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'X' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'G' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'C' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'c' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'o' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'q')))
            { spriteBatch.Draw(Texture.darkBL, new Rectangle(heroXBlackPos + (int)(ourHero.obj_position.X - 1) * blockWidth, heroYBlackPos + (int)(ourHero.obj_position.Y + 1) * blockHeight, blockWidth, blockHeight), Color.White); }
            if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'F' || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] >= '0' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] <= '9') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'X' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'G' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'C' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'c' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'o' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'q')))
            { spriteBatch.Draw(Texture.darkBC, new Rectangle(heroXBlackPos + (int)(ourHero.obj_position.X - 0) * blockWidth, heroYBlackPos + (int)(ourHero.obj_position.Y + 1) * blockHeight, blockWidth, blockHeight), Color.White); }
            if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'F' || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] >= '0' && gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] <= '9') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'X' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'G' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'C' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'c' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'o' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'q')))
            { spriteBatch.Draw(Texture.darkBR, new Rectangle(heroXBlackPos + (int)(ourHero.obj_position.X + 1) * blockWidth, heroYBlackPos + (int)(ourHero.obj_position.Y + 1) * blockHeight, blockWidth, blockHeight), Color.White); }
            //draw living and stoned monsters
            int itemIndex;
            // Every slot below maxItemByType is checked, and stoned monsters are drawn as well as
            // living ones.
            for (itemIndex = 0; itemIndex < (maxItemByType); itemIndex++)
            {
                if (monsters[itemIndex].obj_alive == true || monsters[itemIndex].obj_stoned == true)
                {
                    DrawMonsterStuff(gameTime, startTile, monsters[itemIndex]);
                }
            }
            // Mist is updated and drawn on every level except level 0.
            if (level != 0) { Mist.Update(gameTime, 100); Mist.Draw(Color.DarkGray, Color.White); }//draw the mist
            ////////////////////////////////////////////////////HUD///////////BACKGROUNDS/////////////////////////////////
            if (gameState != 1 && level > 0 && miniMapVisable == true) //if we've decided to show the minimap
            {
                // The minimap origin is a fixed fraction of the screen plus the width lost by
                // truncating adjustedWidth / 6 over 51 tiles. With adjustedWidth 64, 64·51/6 = 544
                // and 64/6·51 = 510, so the map shifts 34 px right. Y does the same over 30 rows.
                int mapX = (int)(gameWidth * 0.643 + ((float)(adjustedWidth * 51 / 6) - (float)(adjustedWidth / 6 * 51)));
                int mapY = (int)(gameHeight * 0.6355 + ((float)(adjustedHeight * 30 / 6) - (float)(adjustedHeight / 6 * 30)));
                //draw the minimap
                spriteBatch.Draw(HUD_Skin.InvMapFrame, new Rectangle(mapX - (int)(gameWidth * 0.003906), mapY - (int)(gameHeight * 0.006944), (int)(gameWidth * 0.265f), (int)(gameHeight * 0.275f)), Color.White);
                // The minimap is the same map drawn from startTile with tiles one sixth of
                // adjustedWidth by adjustedHeight, and both flags set to true.
                DrawtheMap(gameTime, startTile, adjustedWidth / 6, adjustedHeight / 6, mapX, mapY, true, true);
            }
            ////////////////////////CONTENT/////////CONTENT/////////////////
            if (level == 0 || (buildMap == 0 && level == 1))//tutorial
            {
                if (showHelp == false && showJournal == false)
                {
                    // The smoke picture uses smokeFrame (0..3) from above and is hidden while help
                    // or the journal is open.
                    Texture2D smoke = Content.Load<Texture2D>("levels//TutorialAnimated" + smokeFrame);
                    spriteBatch.Draw(smoke, new Rectangle((int)(0.1f * gameWidth), (int)(0.1f * gameHeight), (int)(0.8f * gameWidth), (int)(0.8f * gameHeight)), Color.White);
                }
            }
            // HUD panels appear only in the two room-play menu states. The on-screen message
            // additionally needs the hero menu state and its own active flag.
            if (gameState == (int)TurnState.roomplayheromenu || gameState == (int)TurnState.roomplaytutorialmenu)//show game hud, stats, inventory, background, help, levelinfo, onscreenmessage if its active when returning to the game
            {
                HUD_ReadyItem.Draw();
                HUD_Stats.DrawStats(ourHero);
                HUD_Inventory.Draw(invPotion, invScroll, invRing, invWand, invWeapon, invArmour, gameTime);
                HUD_LevelInfo.Draw();
                OnScreenHelp.Draw();
            }
            if (OnScreenMessage.onScreenActive == true && gameState == (int)TurnState.roomplayheromenu)
            {
                OnScreenMessage.Draw();
            }
            // The skin frame is redrawn after the HUD panels; messages, prompts and modal screens
            // are issued after it.
            spriteBatch.Draw(HUD_Skin.GameBG, totalScreen, Color.White);
            //DRAW MESSAGES
            for (int x = 0; x < 20; x++)
            {
                // Twenty message slots are checked, and each live one is drawn with its slot
                // index.
                if (gameMessage[x].txt_alive == true) { DrawInGameMessage(gameTime, startTile, gameMessage[x], x); }
            }
            // The direction prompt receives the hero's window column and row computed above.
            if (grabDirection == true) { DrawDirectionRequest(gameTime, xCameraFocusQuad, yCameraFocusQuad); }
            if (showJournal == true) { DrawJournal(); }
            if (showStoryScroll == true)
            {
                spriteBatch.Draw(Texture.storyScroll, new Rectangle((int)(gameWidth * 0.11734375), (int)(gameHeight * 0.099444), (int)(gameWidth * 0.71484375), (int)(gameHeight * 0.763889)), Color.White);
                // Story text is wrapped by parseText with 550 as the limit and scaled by
                // gameHeight / 720, so at 1440 pixels high it is drawn at twice the size.
                spriteBatch.DrawString(spriteFont, parseText(showStoryString, 550), new Vector2(textBox.X, textBox.Y), Color.Black, 0.0f, new Vector2(0, 0), gameHeight / 720f, SpriteEffects.None, 0.0f);
                spriteBatch.Draw(Texture.continuePrompt, new Rectangle((int)(gameWidth * 0.34390625), (int)(gameHeight * 0.6897222), (int)(gameWidth * 0.29296875), (int)(gameHeight * 0.104166667)), Color.White);
            }
            // The help screen is issued last, after every other layer.
            if (showHelp == true)
            {
                spriteBatch.Draw(Texture.helpScreen, new Rectangle((int)(gameWidth * 0.1f), (int)(gameHeight * 0.1f), (int)(gameWidth * 0.8f), (int)(gameHeight * 0.8f)), Color.White);
            }
        }
    }
}
