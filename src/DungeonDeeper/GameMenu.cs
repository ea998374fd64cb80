/*
 * Runs the in-game pause menu and loads the award text. InputGameMenu turns newly pressed keys,
 * buttons and stick moves into moving the highlighted menuLine or acting on it. DrawGameMenu draws
 * the game scene and then the menu over it, placing the highlight bar by the same menuLine. Both
 * methods use one condition (not demo mode, level above zero, device present) to decide whether
 * the fourth item, Save and Quit, can be chosen. LoadAwards fills gameAwards from a text file.
 */
#define TRACE

using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;


namespace DungeonDeeper
{	
	public partial class Deeper : Microsoft.Xna.Framework.Game
	{		
        private void InputGameMenu(GameTime gameTime)
		{			
			// Each check compares the current state with the previous one, so a held key or button
			// acts once and not every frame.
			if (GamePad.GetState(Deeper.controllingPlayer).Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released || GamePad.GetState(Deeper.controllingPlayer).Buttons.Back == ButtonState.Pressed && previousGamePadState.Buttons.Back == ButtonState.Released || keyboardState.IsKeyDown(Keys.Escape) && previousKeyboardState.IsKeyUp(Keys.Escape))
			{
				gameState = 4;
			}
			
			if (keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp (Keys.Space) || 
			    keyboardState.IsKeyDown(Keys.Enter) && previousKeyboardState.IsKeyUp (Keys.Enter) ||
				GamePad.GetState(Deeper.controllingPlayer).Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
			{
				// The numbers match the drawn order: 1 Return to Game, 2 Exit to Main Menu, 3 Help
				// Screen, 4 Save and Quit.
				switch (menuLine)
				{
					case 1:
					gameState = 4;
					break;

					case 2:
					gameState = 1;
					buildMap = 0;    // so map is rebuilt when returning
					menuLine = 1;
					MediaPlayer.Stop();
					break;

					case 3:
					gameState = 4;
					showHelp = true;
					break;
					
					case 4:					    
						// The highlight is moved back to the top before saving, so the menu opens
						// on Return to Game next time.
						menuLine = 1;
						LoadTheHeaders(gameTime);
					break;
				}
			}

			
			// Up fires when the stick first crosses 0.05 upward, while down needs it to cross
			// -0.50.
			if (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y >= 0.05 && previousGamePadState.ThumbSticks.Left.Y < 0.05 ||
			    GamePad.GetState(Deeper.controllingPlayer).DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released || 
				keyboardState.IsKeyDown (Keys.Up) && previousKeyboardState.IsKeyUp (Keys.Up))
			{
				menuLine--;
				Sound.optionSound2.Play(option.opt_soundVolume, 0f, 0f);
				
				if (menuLine <= 0)
				{
					if (demoMode == false && level > 0 &&  device != null)
					{
						menuLine = 4;
					}
					else
					{
						menuLine = 3;
					}
				}
			}			
			
			if (GamePad.GetState(Deeper.controllingPlayer).DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released || 
			    GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y < -0.50f && previousGamePadState.ThumbSticks.Left.Y >= -0.50f ||
			    keyboardState.IsKeyDown (Keys.Down) && previousKeyboardState.IsKeyUp (Keys.Down))
			{
				menuLine++;
				Sound.optionSound2.Play(option.opt_soundVolume, 0f, 0f);
				
				if (menuLine >= 5 && demoMode == false && device != null)
				{
					menuLine = 1;
				}
				if (menuLine >= 4)
				{
					if (demoMode == true || level == 0 || device == null)
					{
						menuLine = 1;
					}
				}
			}			
			
		}		
		
		private void DrawGameMenu(GameTime gameTime)
		{					
			// The font is fetched from the content manager on every draw call.
			SpriteFont scrollFont = Content.Load<SpriteFont>("Font\\scrollFont");					
			DrawGame(gameTime);						
			
			//draw menu bg			
			spriteBatch.Draw(Texture.menuBG, new Rectangle((int)(gameWidth * 0.214844f), (int)(gameHeight * 0.156944f), (int)(gameWidth * 0.273438f), (int)(gameHeight * 0.298612f)), Color.Gray);			
			
			//draw selection bar
			spriteBatch.Draw(Texture.scrollBar, new Rectangle((int)(gameWidth * 0.234375f), (int)(gameHeight * 0.138889f) + (int)(gameHeight * 0.055556f) * menuLine, (int)(gameWidth * 0.234375f), (int)(gameHeight * 0.055556f)), Color.Gray);			
			
			// return to game
			spriteBatch.DrawString(scrollFont, "Return to Game", new Vector2((int)(gameWidth * 0.242188f), (int)(gameHeight * 0.194444f)), Color.White, 0f, new Vector2(0,0), gameHeight / 720.00f, SpriteEffects.None, 0f);
			
			// return to main menu			
			spriteBatch.DrawString(scrollFont, "Exit to Main Menu", new Vector2((int)(gameWidth * 0.242188f), (int)(gameHeight * 0.25f)), Color.White, 0f, new Vector2(0,0), gameHeight / 720.00f, SpriteEffects.None, 0f);
			
			// help screen
			spriteBatch.DrawString(scrollFont, "Help Screen", new Vector2((int)(gameWidth * 0.242188f), (int)(gameHeight * 0.305556f)), Color.White, 0f, new Vector2(0,0), gameHeight / 720.00f, SpriteEffects.None, 0f);
			
			// save and quit
			if (demoMode == false && level > 0 && device != null)
			{
				spriteBatch.DrawString(scrollFont, "Save and Quit", new Vector2((int)(gameWidth * 0.242188f), (int)(gameHeight * 0.361112f)), Color.White, 0f, new Vector2(0,0), gameHeight / 720.00f, SpriteEffects.None, 0f);
			}
			else
			{
				// When saving is unavailable the item is drawn dark grey but still takes its place
				// in the layout.
				spriteBatch.DrawString(scrollFont, "Save and Quit", new Vector2((int)(gameWidth * 0.242188f), (int)(gameHeight * 0.361112f)), new Color(60,60,60), 0f, new Vector2(0,0), gameHeight / 720.00f, SpriteEffects.None, 0f);
			}				
			
		}				
		
		
		//read achievements
		// loads in awards for later use
		private void LoadAwards()
		{
            // The path is relative to the working directory.
            string fileName = string.Format("Content/GameContent/Awards.DAT");            

            using (StreamReader reader = new StreamReader(fileName))
            {				
				// The file holds nine records of seven lines each: two name lines, then five
				// description lines. If the file ends early, ReadLine returns null and the
				// remaining fields are set to null. gameAwards needs at least nine entries.
				for(int i = 0; i < 9; i += 1)
				{
				    string tempAwardName1  = reader.ReadLine();
					string tempAwardName2  = reader.ReadLine();
					string tempDesc1 = reader.ReadLine();
					string tempDesc2 = reader.ReadLine();
					string tempDesc3 = reader.ReadLine();
					string tempDesc4 = reader.ReadLine();
					string tempDesc5 = reader.ReadLine();				
					
					gameAwards[i].awardName1 = tempAwardName1;
					gameAwards[i].awardName2 = tempAwardName2;
					gameAwards[i].awardLongDesc1 = tempDesc1;
					gameAwards[i].awardLongDesc2 = tempDesc2;
					gameAwards[i].awardLongDesc3 = tempDesc3;
					gameAwards[i].awardLongDesc4 = tempDesc4;
					gameAwards[i].awardLongDesc5 = tempDesc5;
					// Every award's position starts at zero.
					gameAwards[i].awardPosition = 0f;					
				}		
				
				reader.Close();
			}
		}
	}
}
