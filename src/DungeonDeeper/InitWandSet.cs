/*
 * Randomly pairs each wand slot with its own distinct appearance, so a wand's look changes between
 * games while its effect name stays tied to the slot. InitWandSet draws a unique type for each
 * slot, loads that type's description and sprite through the content manager, and marks the wand
 * unknown. It then sets fixed effect names on slots 0 through 5.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;



namespace DungeonDeeper
{
    /// This is the main type for your game
    public partial class Deeper : Game
    {
        private void InitWandSet()
 {
    bool[] wand_type_used = new bool[maxWandTypesinWorld];
    for (int i = 0;i < maxWandTypesinWorld; i++) {
       wand_type_used[i] = false;
    }
    // Each pass draws until it hits an unused type; at pass i only i types are taken, so at least
    // one stays free and the retry loop ends.
    for (int i = 0;i < maxWandTypesinWorld; i++) {
       int wand_type =  random.Next(0,maxWandTypesinWorld);
       while (wand_type_used[wand_type] == true) {
         wand_type =  random.Next(0,maxWandTypesinWorld);
       }

       wand_type_used[wand_type] = true;
       gameWand[i].wnd_type = wand_type;
       gameWand[i].wnd_known = false;

       // Types above 5 fall to the default case and get no description or sprite.
       switch(gameWand[i].wnd_type) {
          case 0: 
          {
            gameWand[i].wnd_description = "Ice Wand";
            gameWand[i].wnd_sprite = Content.Load<Texture2D>("items\\wand0");
          }
          break;
           case 1:  
          { 
            gameWand[i].wnd_description = "Wizard's Wand";
            gameWand[i].wnd_sprite = Content.Load<Texture2D>("items\\wand1");
          }
          break;
           case 2:  
          {
            gameWand[i].wnd_description = "Mage Wand";
            gameWand[i].wnd_sprite = Content.Load<Texture2D>("items\\wand2");
          }
          break;
           case 3: 
          {
            gameWand[i].wnd_description = "Silver Wand";
            gameWand[i].wnd_sprite = Content.Load<Texture2D>("items\\wand3");
          }
          break;
           case 4:  
          {
            gameWand[i].wnd_description = "Bronze Wand";
            gameWand[i].wnd_sprite = Content.Load<Texture2D>("items\\wand4");
          }
          break;
           case 5:   
          { gameWand[i].wnd_description = "Willow Wand";
            gameWand[i].wnd_sprite = Content.Load<Texture2D>("items\\wand5");
          }
          break;     
          default:
          break; 
       }



    }

       // Names follow the slot, not the drawn type: if slot 0 drew type 3, it shows as Silver Wand
       // yet is the Wand of Banishing.
       gameWand[0].wnd_name = "Wand of Banishing";
       gameWand[1].wnd_name = "Wand of Transmogrophy";
       gameWand[2].wnd_name = "Wand of Weakening"; 
       gameWand[3].wnd_name = "Wand of Harm";
       gameWand[4].wnd_name = "Wand of Teleporting";
       gameWand[5].wnd_name = "Wand of Elumination";
 }
    }
} 
