/*
 * Holds the HUD's textures in static fields so any drawing code can reach them without an
 * instance. LoadContent fills them through the shared Deeper.content manager, so it must run after
 * that manager exists and before anything draws these fields, which stay null until then. Window
 * and frame art comes from a folder chosen by the theme argument. The inventory bar, arrow and
 * controller or key button images come from fixed folders that every theme shares. Initialize,
 * Update and Draw take no action.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DungeonDeeper.HUD
{
    class HUD_Skin
    {
        public static Texture2D GameBG, MapFrame, InvFrame, InvScrollBar, InvImageBG, InvMapFrame, InvDamFrame, InvReadyFrame, InvNumberFrame;
        public static Texture2D StatWindow, MessageBox, LevelBox, InvBar, InvBarPC, InvArrow, ActionA, ActionB, ActionX, ActionY, Action1, Action2, Action3, Action4;
        
        public static void Initialize()
        {
 
        }

        /// <summary>
        /// The theme string is placed between fixed path parts, so theme "Stone" loads
        /// "gameobjects//Stone//Map Window". A later call with another theme reassigns every field,
        /// themed or not.
        /// </summary>
        public static void LoadContent(string theme)
        {

            GameBG = Deeper.content.Load<Texture2D>("gameobjects//" + theme + "//DungeonSSX");
            MapFrame = Deeper.content.Load<Texture2D>("gameobjects//" + theme + "//Map Window");
            InvDamFrame = Deeper.content.Load<Texture2D>("gameobjects//" + theme + "//DamageWindow");
            InvFrame = Deeper.content.Load<Texture2D>("gameobjects//" + theme + "//Inventory");
            InvScrollBar = Deeper.content.Load<Texture2D>("gameobjects//" + theme + "//ScrollBar");
            InvImageBG = Deeper.content.Load<Texture2D>("gameobjects//" + theme + "//Item Background");
            // This reads the same asset name as MapFrame, so both fields hold the same map window
            // art.
            InvMapFrame = Deeper.content.Load<Texture2D>("gameobjects//" + theme + "//Map Window");
            InvReadyFrame = Deeper.content.Load<Texture2D>("gameobjects//" + theme + "//ReadyWindow");
            LevelBox = Deeper.content.Load<Texture2D>("gameobjects//" + theme + "//Level Window");
            InvNumberFrame = Deeper.content.Load<Texture2D>("gameobjects//" + theme + "//Number");
            MessageBox = Deeper.content.Load<Texture2D>("gameobjects//" + theme + "//Message Box");
            StatWindow = Deeper.content.Load<Texture2D>("gameobjects//" + theme + "//Stat Window");
            // From here on the paths ignore theme, so these images are the same whichever theme is
            // passed.
            InvBar = Deeper.content.Load<Texture2D>("gameobjects//Inventory Bar");
            InvBarPC = Deeper.content.Load<Texture2D>("gameobjects//Inventory BarPC");
            InvArrow = Deeper.content.Load<Texture2D>("gameobjects//Inventory Arrow");
            ActionA = Deeper.content.Load<Texture2D>("ActionButton//xboxControllerButtonA");
            ActionB = Deeper.content.Load<Texture2D>("ActionButton//xboxControllerButtonB");
            ActionX = Deeper.content.Load<Texture2D>("ActionButton//xboxControllerButtonX");
            ActionY = Deeper.content.Load<Texture2D>("ActionButton//xboxControllerButtonY");
            Action1 = Deeper.content.Load<Texture2D>("ActionButton//Key1");
            Action2 = Deeper.content.Load<Texture2D>("ActionButton//Key2");
            Action3 = Deeper.content.Load<Texture2D>("ActionButton//Key3");
            Action4 = Deeper.content.Load<Texture2D>("ActionButton//Key4");
            

        }
        public static void Update()
        {

        }
        public static void Draw()
        {
        }

    }
}
