/*
 * Fills a caller-supplied GameObjectInit in place with a monster's sprite, name, stats, weapon and
 * armour. The kind is either drawn at random for the current dungeon level or taken from a forced
 * type code. CreateMonster first overwrites the weapon, armour and status fields with a
 * bare-fisted default and rolls whether the monster starts asleep. It then loops, drawing a type
 * code until a switch case whose level gate passes marks the monster found. Four codes from 665 to
 * 668 are handled after the switch; they are reached by forcing them or, from level 30 on, by
 * drawing -1 or 0. Once a kind is settled, the static level, difficulty option and content manager
 * set the final strength, maximum health and hit sound.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using TaldaBex;
using TaldaBex.Message;
using TaldaBex.HUD;

namespace TaldaBex
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {    
        /// <summary>
        /// Works on makeMonster in place and returns nothing. A restrictor of 1 bars the Mimic and
        /// Trapper kinds from a random draw. A positive forceType picks the kind directly and skips
        /// every level gate. forceType is an int passed by value, so when the loop reassigns it the
        /// caller's variable stays unchanged.
        /// </summary>
        public static void CreateMonster(GameTime gameTime, GameObjectInit makeMonster, int restrictor, int forceType)
        {
            // Loop flag. Only a case or special block that accepts the current type code sets it.
            // A rejected draw leaves it false, and the while loop draws another type.
            bool monsterFound = false;

           
            // Each call builds new weapon and armour objects and resets the status fields below.
            // Any field a monster kind doesn't set therefore takes these defaults, not a value
            // left on makeMonster from an earlier use.
            makeMonster.obj_Weapon = new WeaponInit(content.Load<Texture2D>("weapons\\dagger"));

            // This punch sound only stands until the load after the loop, which replaces it with a
            // sound named after the chosen monster.
            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\weapons\\punch");

            // The default attack is one die of 2 faces with no hit or damage modifier. Cases raise
            // wpn_damageDie or wpn_numberDie as needed. The Giant Spider changes neither, so it
            // keeps one 2-face die and only adds its damage modifier.
            makeMonster.obj_Weapon.wpn_damageDie = 2;
            makeMonster.obj_Weapon.wpn_numberDie = 1;
            makeMonster.obj_Weapon.wpn_cursed = false;
            makeMonster.obj_Weapon.wpn_damModifier = 0;
            makeMonster.obj_Weapon.wpn_hitModifier = 0;
            makeMonster.obj_Weapon.wpn_known = false;
            makeMonster.obj_Weapon.wpn_name = "bare fisted punch";
            makeMonster.obj_Weapon.wpn_type = 0;
            makeMonster.obj_Weapon.wpn_interval = 0;
            makeMonster.obj_Weapon.wpn_frameCount = 1;
            // Zero ammo, zero range and an empty ammo name are kept by the kinds without a ranged
            // attack. Every kind that names an ammo (web, Ice Ball, fireball, Boulder, tipped
            // arrow) also sets wpn_ammo to 99 and a range from 3 to 10.
            makeMonster.obj_Weapon.wpn_ammo = 0;
            makeMonster.obj_Weapon.wpn_range = 0;
            makeMonster.obj_Weapon.wpn_ammoName = "";

            // Armour starts as "Skin" with base modifier 0. Kinds that never set arm_basemod, such
            // as the Ninja Zombie and Giant Spider, keep 0. Every other kind overrides it with a
            // value from 1 up to the Lich's 10.
            makeMonster.obj_Armour = new ArmourInit(content.Load<Texture2D>("armour\\none"));
            makeMonster.obj_Armour.arm_basemod = 0;
            makeMonster.obj_Armour.arm_cursed = false;
            makeMonster.obj_Armour.arm_modifier = 0;
            makeMonster.obj_Armour.arm_known = false;
            makeMonster.obj_Armour.arm_name = "Skin";
            makeMonster.obj_Armour.arm_type = 0;


            // Single-frame, zero-interval animation is only a fallback, because every kind in the
            // switch and the special blocks sets its own interval and frame count.
            // obj_currentframe is reset so the animation starts on frame 0.
            makeMonster.obj_interval = 0;
            makeMonster.obj_frameCount = 1;
            makeMonster.obj_currentframe = 0;
            
            // No kind below sets obj_behavior, obj_attacking, obj_onfire, obj_stoned or
            // obj_entangled, so every new monster starts with these values. Flyer, swimmer and
            // friendsoflava are switched on only by the kinds that need them.
            makeMonster.obj_behavior = "";
            makeMonster.obj_attacking = false;
            makeMonster.obj_onfire = false;
            makeMonster.obj_stoned = false;
            makeMonster.obj_entangled = false;
            makeMonster.obj_flyer = false;
            makeMonster.obj_swimmer = false;
            makeMonster.obj_friendsoflava = false;

            // Every monster starts facing left. obj_doWeFlip is switched on only by the Beholder,
            // Giant Rat, Giant Slug and Gazer. The Hell Hound sets it false explicitly, which
            // matches this default.
            makeMonster.obj_facingLeft = true;

            makeMonster.obj_doWeFlip = false;

            // Random.Next(0, 5) returns 0 to 4, and only a roll of 1 leaves the monster asleep, a
            // one-in-five chance. Many kinds then force obj_awake to true, which cancels this
            // roll. It therefore decides wakefulness only for kinds that leave obj_awake alone,
            // such as the Giant Rat, Orc or Doppleganger.
            int sleepChance = random.Next(0, 5);

            if (sleepChance == 1) makeMonster.obj_awake = false;
            else makeMonster.obj_awake = true;

            // Lower bound for the random type draw. Below level 30 the draw starts at 1. From
            // level 30 on it starts at -1, so -1 and 0 can come up, and the loop turns those into
            // the CynoMex and Demon codes.
            int leveloffset = 1;

            // Levels 0 to 29 keep the offset of 1. At level 30 or deeper the offset becomes -1,
            // which adds two extra possible draws.
            if (level >= 30) leveloffset = -1;

            // Repeats until some branch accepts the type. Every gated case wraps its whole body in
            // the gate, so a rejected draw writes nothing to makeMonster. The next pass starts
            // from the same defaults.
            while (!monsterFound)
            {
                // Random.Next excludes its upper bound, so the draw runs from leveloffset to
                // maxMonsterTypesinWorld - 1. Below level 30 that is 1 to maxMonsterTypesinWorld -
                // 1.
                makeMonster.obj_type = random.Next(leveloffset, maxMonsterTypesinWorld);
                // This applies only when nothing was forced. A draw of -1 becomes forceType 668 +
                // (-1) = 667, the CynoMex, and a draw of 0 becomes 668 + 0 = 668, the Demon.
                // forceType keeps the new value, so the next line replaces obj_type with it, and
                // the switch then matches no case.
                if (makeMonster.obj_type <= 0 && forceType == 0) forceType = (668 + makeMonster.obj_type);
                
                // A positive forceType overrides the random draw on every pass. Each gate below
                // also carries an "|| forceType > 0" branch, so a forced kind is accepted at any
                // level and regardless of restrictor.
                if (forceType > 0) makeMonster.obj_type = forceType;

                // Each case checks its own level condition. When the condition fails, the case
                // breaks without setting monsterFound, and the loop draws again.
                switch (makeMonster.obj_type)
                {
                    // This case has no level gate, so its type code is accepted whenever it is
                    // matched.
                    case 0: // Ninja Zombie (0)
                        makeMonster.obj_sprite = Texture.ZombieNinja;
                        makeMonster.obj_name = "Ninja Zombie";
                        makeMonster.obj_move = 0;
                        makeMonster.obj_special = "";
                        makeMonster.obj_experience = 1;
                        makeMonster.obj_strength = 6;
                        
                        // Random.Next(0, 6) adds 0 to 5 to the level. At level 3 that gives 3 to 8
                        // health.
                        makeMonster.obj_health = random.Next(0, 6) + level;

                        makeMonster.obj_Weapon.wpn_damageDie = 6;

                        makeMonster.obj_Weapon.wpn_name = "decaying touch";
                        // Forced awake, overriding the earlier one-in-five sleep roll.
                        makeMonster.obj_awake = true;
                        makeMonster.obj_interval = 400;
                        makeMonster.obj_frameCount = 5;
                        monsterFound = true;
                        break;

                    case 1: // Ice Elemental (1)
                        // The Ice Elemental is accepted only from level 4 on, unless forced.
                        if (level >= 4 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.IceMonster;
                            makeMonster.obj_name = "Ice Elemental";
                            // The sound path is "Sounds\monster\" plus the display name just
                            // assigned. The same name-based load runs again after the loop for
                            // every kind, so the name must match a content asset exactly.
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);

                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "freeze";
                            makeMonster.obj_experience = 2;
                            makeMonster.obj_strength = 13;
                            makeMonster.obj_awake = true;
                            // Two rolls of 1 to 8 plus level. At level 4 that is 6 to 20 health.
                            makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + level;

                            makeMonster.obj_Weapon.wpn_damageDie = 8;

                            makeMonster.obj_Weapon.wpn_name = "freezing touch";

                            makeMonster.obj_Armour.arm_basemod = 5;

                            makeMonster.obj_interval = 400;
                            makeMonster.obj_frameCount = 8;


                            monsterFound = true;

                        }
                        break;

                    case 2: // Spider (2)
                        // The Giant Spider is accepted only from level 4 on, unless forced.
                        if (level >= 4 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.GiantSpider;
                            makeMonster.obj_name = "Giant Spider";
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "poison";
                            makeMonster.obj_strength = 9;
                            makeMonster.obj_experience = 1;
                            // Random.Next(0, 8) adds 0 to 7. At level 4 that is 4 to 11 health.
                            makeMonster.obj_health = random.Next(0, 8) + level;
                            // The Spider keeps the default single 2-face damage die, so this +4
                            // damage modifier is most of its bite.
                            makeMonster.obj_Weapon.wpn_damModifier = 4;
                            // Ranged attack: 99 "web" shots reaching 3, with a 150 weapon interval
                            // and a single weapon frame, alongside its poison special.
                            makeMonster.obj_Weapon.wpn_ammo = 99;
                            makeMonster.obj_Weapon.wpn_interval = 150;
                            makeMonster.obj_Weapon.wpn_frameCount = 1;
                            makeMonster.obj_Weapon.wpn_ammoName = "web";
                            makeMonster.obj_Weapon.wpn_range = 3;
                            makeMonster.obj_Weapon.wpn_name = "poisonous bite";
                            makeMonster.obj_interval = 200;
                            makeMonster.obj_frameCount = 6;
                            monsterFound = true;

                        }
                        break;

                    case 3: // Beholder (3)
                        // The Beholder is accepted only from level 8 on, unless forced.
                        if (level >= 8 || forceType > 0)
                        {

                            makeMonster.obj_sprite = Texture.Beholder;
                            makeMonster.obj_name = "Beholder";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "confuse";
                            makeMonster.obj_experience = 3;
                            makeMonster.obj_strength = 12;
                            // Four rolls of 1 to 6 plus level. At level 8 that is 12 to 32 health.
                            makeMonster.obj_health = random.Next(1, 7) + random.Next(1, 7) + random.Next(1, 7) + random.Next(1, 7) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 4;
                            // Two 4-face dice with a +4 damage modifier replace the default single
                            // 2-face die.
                            makeMonster.obj_Weapon.wpn_numberDie = 2;
                            makeMonster.obj_Weapon.wpn_damModifier = 4;
                            makeMonster.obj_Weapon.wpn_name = "heavy stare";
                            makeMonster.obj_Armour.arm_basemod = 3;
                            makeMonster.obj_flyer = true;
                            makeMonster.obj_interval = 400;
                            makeMonster.obj_frameCount = 8;
                            makeMonster.obj_doWeFlip = true;
                            monsterFound = true;

                        }
                        break;

                    case 4: // Ice Bat (4)
                        // The Ice Bat needs level 12 or more, and the Giant Bat below accepts only
                        // levels under 12. Unforced, exactly one of the two bat codes can pass at
                        // any given level.
                        if (level >= 12 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.GiantIceBat;
                            makeMonster.obj_name = "Giant Ice Bat";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "freeze";
                            makeMonster.obj_strength = 8;
                            makeMonster.obj_flyer = true;
                            // Three rolls of 0 to 3 plus level. At level 12 that is 12 to 21
                            // health.
                            makeMonster.obj_health = random.Next(0, 4) + random.Next(0, 4) + random.Next(0, 4) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 8;
                            makeMonster.obj_Weapon.wpn_name = "icy set of fangs";
                            makeMonster.obj_Armour.arm_basemod = 2;
                            makeMonster.obj_interval = 200;
                            makeMonster.obj_frameCount = 10;
                            monsterFound = true;
                            makeMonster.obj_experience = 1;

                        }
                        break;

                    case 5: // Giant Bat (5)
                        // This is the only gate in the switch with an upper bound alone: from
                        // level 12 on a draw of 5 is always rejected, leaving the Ice Bat in its
                        // place.
                        if (level < 12 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.GiantBat;
                            makeMonster.obj_name = "Giant Bat";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "";
                            makeMonster.obj_strength = 5;
                            makeMonster.obj_flyer = true;
                            makeMonster.obj_health = random.Next(0, 4) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 4;
                            makeMonster.obj_Weapon.wpn_name = "nasty set of fangs";
                            makeMonster.obj_Armour.arm_basemod = 2;
                            makeMonster.obj_interval = 200;
                            makeMonster.obj_frameCount = 10;
                            monsterFound = true;
                            makeMonster.obj_experience = 1;
                        }
                        break;

                    case 6: // Giant Rat (6)
                        // There is no level gate, so the Giant Rat can appear on any level.
                        makeMonster.obj_sprite = Texture.GiantRat;
                        makeMonster.obj_name = "Giant Rat";
                        makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);

                        makeMonster.obj_move = 0;
                        makeMonster.obj_special = "";
                        makeMonster.obj_strength = 5;
                        // Random.Next(0, 4) adds 0 to 3. At level 1 that is 1 to 4 health.
                        makeMonster.obj_health = random.Next(0, 4) + level;
                        makeMonster.obj_Weapon.wpn_damageDie = 4;
                        makeMonster.obj_Weapon.wpn_name = "giant claw";
                        makeMonster.obj_Armour.arm_basemod = 1;
                        makeMonster.obj_interval = 500;
                        makeMonster.obj_frameCount = 4;
                        makeMonster.obj_experience = 1;
                        makeMonster.obj_doWeFlip = true;
                        monsterFound = true;

                        break;

                    case 7: // Kobold (7)
                        // Like the Goblin below, the Kobold is accepted at any level. Of the cases
                        // a random draw can hit below level 2, only the Kobold, Goblin, Giant Rat
                        // and Giant Bat accept.
                        makeMonster.obj_sprite = Texture.Kobold;
                        makeMonster.obj_name = "Kobold";
                        makeMonster.obj_move = 0;
                        makeMonster.obj_special = "";
                        makeMonster.obj_strength = 8;
                        makeMonster.obj_health = random.Next(0, 4) + level;
                        makeMonster.obj_Weapon.wpn_damageDie = 4;
                        makeMonster.obj_Weapon.wpn_name = "hefty punch";
                        makeMonster.obj_Armour.arm_basemod = 1;
                        makeMonster.obj_interval = 500;
                        makeMonster.obj_frameCount = 6;
                        makeMonster.obj_experience = 1;
                        monsterFound = true;

                        break;


                    case 8: // Goblin (8)
                        // There is no level gate; the Goblin differs from the Kobold mainly in its
                        // armour, 2 instead of 1, and in loading its own sound.
                        makeMonster.obj_sprite = Texture.Goblin;
                        makeMonster.obj_name = "Goblin";
                        makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                        makeMonster.obj_move = 0;
                        makeMonster.obj_special = "";
                        makeMonster.obj_strength = 8;
                        makeMonster.obj_health = random.Next(0, 4) + level;
                        makeMonster.obj_Weapon.wpn_damageDie = 4;
                        makeMonster.obj_Weapon.wpn_name = "giant fist";
                        makeMonster.obj_Armour.arm_basemod = 2;
                        makeMonster.obj_interval = 500;
                        makeMonster.obj_frameCount = 6;
                        makeMonster.obj_experience = 1;
                        monsterFound = true;

                        break;

                    case 9: // Hell Hound (9)
                        // The Hell Hound is accepted only from level 12 on, unless forced.
                        if (level >= 12 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.HellHound;
                            makeMonster.obj_name = "Hell Hound";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "fire";
                            makeMonster.obj_strength = 15;
                            makeMonster.obj_friendsoflava = true;
                            // Three rolls of 0 to 7 plus level. At level 12 that is 12 to 33
                            // health.
                            makeMonster.obj_health = random.Next(0, 8) + random.Next(0, 8) + random.Next(0, 8) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 8;
                            makeMonster.obj_Weapon.wpn_name = "evil bite";
                            makeMonster.obj_Armour.arm_basemod = 6;
                            makeMonster.obj_interval = 500;
                            makeMonster.obj_frameCount = 5;
                            makeMonster.obj_doWeFlip = false;
                            makeMonster.obj_experience = 4;
                            monsterFound = true;

                        }
                        break;


                    case 10: // Orc (10)
                        // The Orc is accepted from level 2 on, unless forced.
                        if (level >= 2 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Orc;
                            makeMonster.obj_name = "Orc";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_interval = 600;
                            makeMonster.obj_frameCount = 8;
                            makeMonster.obj_special = "";
                            makeMonster.obj_strength = 10;
                            makeMonster.obj_health = random.Next(0, 8) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 6;
                            makeMonster.obj_Weapon.wpn_name = "rusty sword";
                            makeMonster.obj_Armour.arm_basemod = 3;
                            makeMonster.obj_experience = 1;
                            monsterFound = true;

                        }
                        break;


                    case 11: // Cube (11)
                        // The Gelatinous Cube is accepted only from level 9 on, unless forced.
                        if (level >= 9 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Cube;
                            makeMonster.obj_name = "Gelatinous Cube";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_awake = true;
                            makeMonster.obj_special = "weapon";
                            makeMonster.obj_strength = 10;
                            // Three rolls of 1 to 8 plus level plus 8. At level 9 that is 20 to 41
                            // health.
                            makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + level + 8;
                            // The damage die is set to 0 instead of keeping the default 2, while
                            // the "weapon" special is set above.
                            makeMonster.obj_Weapon.wpn_damageDie = 0;
                            makeMonster.obj_Weapon.wpn_name = "toxic ooze";
                            makeMonster.obj_Armour.arm_basemod = 5;
                            makeMonster.obj_interval = 350;
                            makeMonster.obj_frameCount = 8;
                            makeMonster.obj_experience = 2;
                            monsterFound = true;

                        }
                        break;



                    case 12: // Skeleton (12)
                        // The Skeleton is accepted from level 2 on, unless forced. Its armour of 6
                        // is high for that depth.
                        if (level >= 2 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Skeleton;
                            makeMonster.obj_name = "Skeleton";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_awake = true;
                            makeMonster.obj_special = "";
                            makeMonster.obj_strength = 8;
                            makeMonster.obj_health = random.Next(0, 8) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 4;
                            makeMonster.obj_Weapon.wpn_name = "bony fist";
                            makeMonster.obj_Armour.arm_basemod = 6;
                            makeMonster.obj_interval = 500;
                            makeMonster.obj_frameCount = 4;
                            makeMonster.obj_experience = 1;
                            monsterFound = true;

                        }
                        break;


                    case 13: // Troll (13)
                        // The Troll is accepted only from level 7 on, unless forced.
                        if (level >= 7 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Troll;
                            makeMonster.obj_name = "Troll";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "heal";
                            makeMonster.obj_strength = 14;
                            // Three rolls of 1 to 8 plus level plus 8. At level 7 that is 18 to 39
                            // health.
                            makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + level + 8;
                            makeMonster.obj_Weapon.wpn_damageDie = 8;
                            makeMonster.obj_Weapon.wpn_damModifier = 4;
                            makeMonster.obj_Weapon.wpn_name = "giant stone hammer";
                            makeMonster.obj_Armour.arm_basemod = 4;
                            makeMonster.obj_interval = 300;
                            makeMonster.obj_frameCount = 6;
                            makeMonster.obj_experience = 3;
                            monsterFound = true;

                        }
                        break;

                    case 14: // Zombie (14)
                        // The Zombie is accepted from level 3 on, unless forced.
                        if (level >= 3 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Zombie;
                            makeMonster.obj_name = "Zombie";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "";
                            makeMonster.obj_strength = 9;
                            makeMonster.obj_awake = true;
                            makeMonster.obj_Armour.arm_basemod = 3;
                            makeMonster.obj_health = random.Next(0, 8) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 6;
                            makeMonster.obj_Weapon.wpn_name = "decaying touch";
                            makeMonster.obj_interval = 500;
                            makeMonster.obj_frameCount = 8;
                            makeMonster.obj_experience = 1;
                            monsterFound = true;

                        }
                        break;



                    case 15: // Slug (15)
                        // This is the only gate with both bounds: unforced, the Giant Slug appears
                        // only on levels 4 to 11.
                        if ((level >= 4 && level < 12) || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.GiantSlug;
                            makeMonster.obj_name = "Giant Slug";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "armour";
                            makeMonster.obj_strength = 11;
                            makeMonster.obj_Armour.arm_basemod = 3;
                            // Three rolls of 1 to 8 plus level minus 2. At level 4 that is 5 to 26
                            // health.
                            makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + (level - 2);
                            makeMonster.obj_Weapon.wpn_damageDie = 6;
                            makeMonster.obj_Weapon.wpn_name = "toxic slime";
                            makeMonster.obj_doWeFlip = true;
                            makeMonster.obj_interval = 500;
                            makeMonster.obj_frameCount = 4;
                            makeMonster.obj_experience = 2;
                            monsterFound = true;

                        }
                        break;

                    case 16: // Shadow (16)
                        // The Shadow is accepted only from level 8 on, unless forced.
                        if (level >= 8 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Shadow;
                            makeMonster.obj_name = "Shadow";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "mover";
                            makeMonster.obj_strength = 12;
                            makeMonster.obj_awake = true;
                            makeMonster.obj_Armour.arm_basemod = 8;
                            // Two rolls of 1 to 8 plus level plus 2. At level 8 that is 12 to 26
                            // health.
                            makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + level + 2;
                            makeMonster.obj_Weapon.wpn_damageDie = 8;
                            makeMonster.obj_Weapon.wpn_name = "deathly feeling";
                            makeMonster.obj_interval = 500;
                            makeMonster.obj_frameCount = 8;
                            makeMonster.obj_experience = 3;
                            monsterFound = true;

                        }
                        break;


                    case 17: // Ogre (17)
                        // The Ogre is accepted from level 5 on, unless forced.
                        if (level >= 5 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Ogre;
                            makeMonster.obj_name = "Ogre";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_interval = 500;
                            makeMonster.obj_frameCount = 8;
                            makeMonster.obj_special = "";
                            makeMonster.obj_strength = 12;
                            makeMonster.obj_Armour.arm_basemod = 3;
                            makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 6;
                            // Two 6-face dice replace the default single die.
                            makeMonster.obj_Weapon.wpn_numberDie = 2;
                            makeMonster.obj_Weapon.wpn_name = "massive fist";
                            makeMonster.obj_experience = 2;
                            monsterFound = true;

                        }
                        break;




                    case 18: // Ice Skeleton (18)
                        // The Ice Skeleton is accepted only from level 11 on, unless forced.
                        if (level >= 11 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.IceSkeleton;
                            makeMonster.obj_name = "Ice Skeleton";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_awake = true;
                            makeMonster.obj_special = "";
                            makeMonster.obj_strength = 10;
                            // Four rolls of 0 to 5 plus level. At level 11 that is 11 to 31
                            // health.
                            makeMonster.obj_health = random.Next(0, 6) + random.Next(0, 6) + random.Next(0, 6) + random.Next(0, 6) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 6;
                            makeMonster.obj_Weapon.wpn_name = "frozen fist";
                            // Ranged attack: 99 "Ice Ball" shots reaching 6, with a three-frame
                            // weapon animation. The Lich uses the same values.
                            makeMonster.obj_Weapon.wpn_ammo = 99;
                            makeMonster.obj_Weapon.wpn_interval = 150;
                            makeMonster.obj_Weapon.wpn_frameCount = 3;
                            makeMonster.obj_Weapon.wpn_ammoName = "Ice Ball";
                            makeMonster.obj_Weapon.wpn_range = 6;
                            makeMonster.obj_Armour.arm_basemod = 7;
                            makeMonster.obj_interval = 500;
                            makeMonster.obj_frameCount = 4;
                            makeMonster.obj_experience = 3;
                            monsterFound = true;

                        }
                        break;


                    case 19: // Ghost (19)
                        // The Ghost is accepted only from level 10 on, unless forced.
                        if (level >= 10 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Ghost;
                            makeMonster.obj_name = "Ghost";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_awake = true;
                            makeMonster.obj_special = "mover";
                            makeMonster.obj_strength = 10;
                            makeMonster.obj_Armour.arm_basemod = 6;
                            // Four rolls of 1 to 8 plus level minus 2. At level 10 that is 12 to
                            // 40 health.
                            makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + level - 2;
                            makeMonster.obj_Weapon.wpn_damageDie = 8;
                            makeMonster.obj_Weapon.wpn_name = "chilling feeling";
                            makeMonster.obj_awake = true;
                            makeMonster.obj_interval = 300;
                            makeMonster.obj_frameCount = 6;
                            makeMonster.obj_experience = 3;
                            monsterFound = true;

                        }
                        break;


                    case 20: // Ghoul (20)
                        // The Ghoul is accepted only from level 12 on, unless forced.
                        if (level >= 12 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Ghoul;
                            makeMonster.obj_name = "Ghoul";
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "weak";
                            makeMonster.obj_strength = 13;
                            makeMonster.obj_Armour.arm_basemod = 6;
                            makeMonster.obj_awake = true;
                            // Three rolls of 1 to 8 plus level. At level 12 that is 15 to 36
                            // health.
                            makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 8;
                            makeMonster.obj_Weapon.wpn_name = "rotting hand";
                            makeMonster.obj_interval = 500;
                            makeMonster.obj_frameCount = 8;
                            makeMonster.obj_experience = 3;
                            monsterFound = true;

                        }
                        break;

                    case 21: // Vampire (21)
                        // The Vampire is accepted only from level 10 on, unless forced. Unlike
                        // most kinds, it loads no sound here and relies on the name-based load
                        // after the loop.
                        if (level >= 10 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Vampire;
                            makeMonster.obj_name = "Vampire";
                            makeMonster.obj_move = 0;
                            makeMonster.obj_friendsoflava = true;
                            makeMonster.obj_awake = true;
                            makeMonster.obj_special = "HP";
                            makeMonster.obj_strength = 14;
                            makeMonster.obj_Armour.arm_basemod = 5;
                            // Five rolls of 1 to 8 plus level. At level 10 that is 15 to 50
                            // health.
                            makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 10;
                            makeMonster.obj_Weapon.wpn_damModifier = 4;
                            makeMonster.obj_Weapon.wpn_name = "bite";
                            makeMonster.obj_interval = 250;
                            makeMonster.obj_frameCount = 8;
                            makeMonster.obj_experience = 3;
                            monsterFound = true;

                        }
                        break;


                    case 22: // Ettin (22)
                        // The Ettin is accepted only from level 13 on, unless forced.
                        if (level >= 13 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Ettin;
                            makeMonster.obj_name = "Ettin";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "";
                            makeMonster.obj_strength = 16;
                            makeMonster.obj_Armour.arm_basemod = 4;
                            // Four rolls of 1 to 8 plus level plus 1. At level 13 that is 18 to 46
                            // health.
                            makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + level + 1;
                            makeMonster.obj_Weapon.wpn_damageDie = 10;
                            makeMonster.obj_Weapon.wpn_numberDie = 2;
                            makeMonster.obj_Weapon.wpn_name = "giant fist";
                            makeMonster.obj_interval = 800;
                            makeMonster.obj_frameCount = 10;
                            makeMonster.obj_experience = 4;
                            monsterFound = true;

                        }
                        break;


                    case 23: // Mimic (23)
                        // The Mimic needs level 3 or more and a restrictor other than 1. A forced
                        // Mimic skips both conditions.
                        if ((level >= 3 && restrictor != 1) || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Mimic;
                            makeMonster.obj_name = "Mimic";
                            makeMonster.obj_move = 0;
                            // "No Move" is shared with the Trapper and the Lich.
                            makeMonster.obj_special = "No Move";
                            makeMonster.obj_strength = 10;
                            makeMonster.obj_Armour.arm_basemod = 3;
                            // One roll of 1 to 8 plus level plus 5. At level 3 that is 9 to 16
                            // health.
                            makeMonster.obj_health = random.Next(1, 9) + level + 5;
                            makeMonster.obj_Weapon.wpn_damageDie = 4;
                            makeMonster.obj_Weapon.wpn_numberDie = 2;
                            makeMonster.obj_Weapon.wpn_name = "set of fangs";
                            makeMonster.obj_awake = true;
                            makeMonster.obj_interval = 400;
                            makeMonster.obj_frameCount = 1;
                            makeMonster.obj_experience = 2;
                            monsterFound = true;

                        }
                        break;


                    case 24: // Gargoyle (24)
                        // The Gargoyle is accepted only from level 10 on, unless forced.
                        if (level >= 10 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Gargoyle;
                            makeMonster.obj_name = "Gargoyle";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "";
                            makeMonster.obj_strength = 14;
                            makeMonster.obj_flyer = true;
                            makeMonster.obj_interval = 200;
                            makeMonster.obj_frameCount = 10;
                            makeMonster.obj_Armour.arm_basemod = 6;
                            makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 8;
                            makeMonster.obj_Weapon.wpn_numberDie = 2;
                            makeMonster.obj_Weapon.wpn_name = "stone claw";
                            makeMonster.obj_experience = 3;
                            monsterFound = true;

                        }
                        break;


                    case 25: // Trapper (25)
                        // The Trapper follows the same restrictor rule as the Mimic, but from
                        // level 4.
                        if ((level >= 4 && restrictor != 1) || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Trapper;
                            makeMonster.obj_name = "Trapper";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "No Move";
                            makeMonster.obj_strength = 10;
                            makeMonster.obj_Armour.arm_basemod = 5;
                            // One roll of 1 to 8 plus level. At level 4 that is 5 to 12 health.
                            makeMonster.obj_health = random.Next(1, 9) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 8;
                            makeMonster.obj_Weapon.wpn_numberDie = 1;
                            makeMonster.obj_Weapon.wpn_name = "set of fangs";
                            makeMonster.obj_awake = true;
                            makeMonster.obj_interval = 500;
                            makeMonster.obj_frameCount = 1;
                            makeMonster.obj_experience = 2;
                            monsterFound = true;

                        }
                        break;




                    case 26: // Gazer (26)
                        // The Gazer is accepted from level 4 on, unless forced. It is one of three
                        // kinds marked as a swimmer.
                        if (level >= 4 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Gazer;
                            makeMonster.obj_name = "Gazer";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "sleep";
                            makeMonster.obj_swimmer = true;
                            makeMonster.obj_strength = 9;
                            makeMonster.obj_interval = 500;
                            makeMonster.obj_frameCount = 8;
                            makeMonster.obj_Armour.arm_basemod = 5;
                            // Two rolls of 1 to 6 plus level. At level 4 that is 6 to 16 health.
                            makeMonster.obj_health = random.Next(1, 7) + random.Next(1, 7) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 4;
                            makeMonster.obj_Weapon.wpn_numberDie = 2;
                            makeMonster.obj_Weapon.wpn_damModifier = 2;
                            makeMonster.obj_Weapon.wpn_name = "terrible stare";
                            makeMonster.obj_doWeFlip = true;
                            makeMonster.obj_experience = 2;
                            monsterFound = true;

                        }
                        break;

                    case 27: // Wraith (27)
                        // The Wraith is accepted only from level 15 on, unless forced.
                        if (level >= 15 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Wraith;
                            makeMonster.obj_name = "Wraith";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "sap";
                            makeMonster.obj_strength = 14;
                            makeMonster.obj_swimmer = true;
                            makeMonster.obj_Armour.arm_basemod = 4;
                            // Three rolls of 0 to 7 plus level. At level 15 that is 15 to 36
                            // health.
                            makeMonster.obj_health = random.Next(0, 8) + random.Next(0, 8) + random.Next(0, 8) + level;
                            makeMonster.obj_Weapon.wpn_damModifier = 0;
                            makeMonster.obj_Weapon.wpn_damageDie = 8;
                            makeMonster.obj_Weapon.wpn_numberDie = 1;
                            makeMonster.obj_awake = true;
                            makeMonster.obj_Weapon.wpn_name = "death's hand";
                            makeMonster.obj_interval = 500;
                            makeMonster.obj_frameCount = 6;
                            makeMonster.obj_experience = 3;
                            monsterFound = true;

                        }
                        break;


                    case 28: // Succubus (28)
                        // The Succubus is accepted only from level 16 on, unless forced.
                        if (level >= 16 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.Succubus;
                            makeMonster.obj_name = "Succubus";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "HP";
                            makeMonster.obj_strength = 15;
                            makeMonster.obj_Armour.arm_basemod = 6;
                            // Four rolls of 1 to 8 plus level minus 8. At level 16 that is 12 to
                            // 40 health. Forced at level 1 the offset is -7, which gives -3 to 25.
                            makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + (level - 8);
                            makeMonster.obj_Weapon.wpn_damModifier = 0;
                            makeMonster.obj_Weapon.wpn_damageDie = 6;
                            makeMonster.obj_Weapon.wpn_numberDie = 1;
                            makeMonster.obj_Weapon.wpn_name = "Wonderful Whip";
                            // Ammo stays 0 and the ammo name empty, yet the range is 1 and a
                            // weapon interval and frame count are set.
                            makeMonster.obj_Weapon.wpn_ammo = 0;
                            makeMonster.obj_Weapon.wpn_interval = 150;
                            makeMonster.obj_Weapon.wpn_frameCount = 3;
                            makeMonster.obj_Weapon.wpn_ammoName = "";
                            makeMonster.obj_Weapon.wpn_range = 1;
                            makeMonster.obj_interval = 600;
                            makeMonster.obj_frameCount = 10;
                            makeMonster.obj_experience = 5;
                            monsterFound = true;
                            
                        }
                        break;


                    case 29: // Fire Skeleton (29)
                        // The Fire Skeleton is accepted only from level 11 on, unless forced.
                        if (level >= 11 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.FireSkeleton;
                            makeMonster.obj_name = "Fire Skeleton";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_awake = true;
                            makeMonster.obj_special = "fire";
                            makeMonster.obj_strength = 11;
                            // Two rolls of 0 to 5 plus level. At level 11 that is 11 to 21 health.
                            makeMonster.obj_health = random.Next(0, 6) + random.Next(0, 6) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 6;
                            makeMonster.obj_Weapon.wpn_name = "firey fist";
                            makeMonster.obj_Weapon.wpn_ammo = 99;
                            makeMonster.obj_Weapon.wpn_interval = 150;
                            makeMonster.obj_Weapon.wpn_frameCount = 3;
                            makeMonster.obj_Weapon.wpn_ammoName = "fireball";
                            makeMonster.obj_Weapon.wpn_range = 5;
                            makeMonster.obj_Armour.arm_basemod = 7;
                            makeMonster.obj_interval = 500;
                            makeMonster.obj_frameCount = 4;
                            makeMonster.obj_experience = 3;
                            monsterFound = true;

                        }
                        break;


                    case 30: // Earth Elemental (30)
                        // The Earth Elemental is accepted from level 6 on, unless forced.
                        if (level >= 6 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.EarthMonster;
                            makeMonster.obj_name = "Earth Elemental";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_awake = true;
                            makeMonster.obj_special = "";
                            makeMonster.obj_strength = 10;
                            makeMonster.obj_health = random.Next(0, 6) + random.Next(0, 6) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 6;
                            makeMonster.obj_Weapon.wpn_name = "dirty fist";
                            makeMonster.obj_Weapon.wpn_ammo = 99;
                            makeMonster.obj_Weapon.wpn_interval = 150;
                            makeMonster.obj_Weapon.wpn_frameCount = 3;
                            makeMonster.obj_Weapon.wpn_ammoName = "Boulder";
                            makeMonster.obj_Weapon.wpn_range = 3;
                            makeMonster.obj_Armour.arm_basemod = 6;
                            makeMonster.obj_interval = 500;
                            makeMonster.obj_frameCount = 4;
                            makeMonster.obj_experience = 2;
                            monsterFound = true;

                        }
                        break;


                    case 31: // Evil Mage (31)
                        // The Evil Mage is accepted only from level 18 on, unless forced.
                        if (level >= 18 || forceType > 0)
                        {
                            makeMonster.obj_sprite = Texture.EvilMage;
                            // The display name differs from the sprite field, and the sound path
                            // is built from this name, so the asset loaded is "Sounds\monster\Dark
                            // Mage".
                            makeMonster.obj_name = "Dark Mage";
                            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
                            makeMonster.obj_move = 0;
                            makeMonster.obj_special = "blink";
                            makeMonster.obj_strength = 12;
                            makeMonster.obj_health = random.Next(0, 6) + random.Next(0, 6) + random.Next(0, 6) + level;
                            makeMonster.obj_Weapon.wpn_damageDie = 10;
                            makeMonster.obj_Weapon.wpn_name = "soul dagger";
                            makeMonster.obj_Weapon.wpn_ammo = 99;
                            makeMonster.obj_Weapon.wpn_interval = 150;
                            makeMonster.obj_Weapon.wpn_frameCount = 1;
                            makeMonster.obj_Weapon.wpn_ammoName = "web";
                            // "web" shots reaching 10, the longest range alongside the Demon's.
                            makeMonster.obj_Weapon.wpn_range = 10;
                            makeMonster.obj_Armour.arm_basemod = 8;
                            makeMonster.obj_interval = 400;
                            makeMonster.obj_frameCount = 8;
                            makeMonster.obj_experience = 5;
                            monsterFound = true;

                        }
                        break;
                }


                // A forceType from 665 to 668 matches no switch case, so only these blocks define
                // the kind. Each one tests the same forceType, so at most one applies on a pass.
                // When forceType is 0 or 1 to 31, none of them fires.
                if (forceType == 665) // DOPPLE MAGER
                {
                    // Sets no obj_awake, so the Doppleganger keeps the one-in-five sleep roll from
                    // the start of the method.
                    makeMonster.obj_sprite = Texture.Doppleganger;
                    makeMonster.obj_name = "Doppleganger";
                    makeMonster.obj_special = "dopple";
                    makeMonster.obj_move = 0;
                    makeMonster.obj_experience = 5;
                    makeMonster.obj_strength = 15;
                    makeMonster.obj_Armour.arm_basemod = 6;
                    // Five rolls of 1 to 8 plus level. At level 20 that is 25 to 60 health.
                    makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + level;
                    makeMonster.obj_Weapon.wpn_damageDie = 4;
                    makeMonster.obj_Weapon.wpn_numberDie = 1;
                    makeMonster.obj_Weapon.wpn_name = "sapping touch";
                    makeMonster.obj_interval = 500;
                    makeMonster.obj_frameCount = 10;
                    monsterFound = true;
                }


                if (forceType == 666) // LICH (FINAL MAGER)
                {
                    makeMonster.obj_sprite = Texture.Lich;
                    makeMonster.obj_name = "Lich";
                    makeMonster.obj_move = 0;
                    makeMonster.obj_special = "No Move";
                    makeMonster.obj_strength = 16;
                    makeMonster.obj_Armour.arm_basemod = 10;
                    // Three rolls of 1 to 10 plus level. At level 20 that is 23 to 50 health.
                    makeMonster.obj_health = random.Next(1, 11) + random.Next(1, 11) + random.Next(1, 11) + level;
                    makeMonster.obj_awake = true;
                    makeMonster.obj_Weapon.wpn_damModifier = 0;
                    makeMonster.obj_Weapon.wpn_damageDie = 8;
                    makeMonster.obj_Weapon.wpn_numberDie = 1;
                    // The remaining weapon fields copy the Ice Skeleton's ranged setup, but with
                    // an 8-face die.
                    makeMonster.obj_Weapon.wpn_name = "Frozen Morning Star";
                    makeMonster.obj_Weapon.wpn_ammo = 99;
                    makeMonster.obj_Weapon.wpn_interval = 150;
                    makeMonster.obj_Weapon.wpn_frameCount = 3;
                    makeMonster.obj_Weapon.wpn_ammoName = "Ice Ball";
                    makeMonster.obj_Weapon.wpn_range = 6;
                    makeMonster.obj_interval = 500;
                    makeMonster.obj_frameCount = 10;
                    makeMonster.obj_experience = 10;
                    monsterFound = true;
                }


                // Besides being forced, the CynoMex is reached on level 30 or deeper when the draw
                // returns -1.
                if (forceType == 667) // CYNOMEX
                {
                    makeMonster.obj_sprite = Texture.CynoMex;
                    makeMonster.obj_name = "CynoMex";
                    makeMonster.obj_move = 0;
                    makeMonster.obj_special = "";
                    makeMonster.obj_friendsoflava = false;
                    makeMonster.obj_awake = true;
                    makeMonster.obj_strength = 17;
                    makeMonster.obj_Armour.arm_basemod = 7;
                    // Five rolls of 1 to 8 plus level minus 1. At level 30 that is 34 to 69
                    // health.
                    makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + (level - 1);
                    makeMonster.obj_Weapon.wpn_damageDie = 10;
                    makeMonster.obj_Weapon.wpn_damModifier = 2;
                    makeMonster.obj_Weapon.wpn_name = "sword";
                    makeMonster.obj_Weapon.wpn_ammo = 99;
                    makeMonster.obj_Weapon.wpn_interval = 150;
                    makeMonster.obj_Weapon.wpn_frameCount = 3;
                    makeMonster.obj_Weapon.wpn_ammoName = "tipped arrow";
                    makeMonster.obj_Weapon.wpn_range = 5;
                    makeMonster.obj_interval = 500;
                    makeMonster.obj_frameCount = 10;
                    makeMonster.obj_experience = 5;
                    monsterFound = true;
                }



                // Besides being forced, the Demon is reached on level 30 or deeper when the draw
                // returns 0.
                if (forceType == 668) // DEMON GUARD
                {
                    makeMonster.obj_sprite = Texture.Demon;
                    makeMonster.obj_name = "Demon";
                    makeMonster.obj_move = 0;
                    makeMonster.obj_friendsoflava = true;
                    makeMonster.obj_swimmer = true;
                    makeMonster.obj_awake = true;
                    makeMonster.obj_special = "mover";
                    makeMonster.obj_strength = 18;
                    makeMonster.obj_Armour.arm_basemod = 6;
                    // Same health formula as the CynoMex, five rolls of 1 to 8 plus level minus 1.
                    makeMonster.obj_health = random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + random.Next(1, 9) + (level - 1);
                    makeMonster.obj_Weapon.wpn_damageDie = 8;
                    makeMonster.obj_Weapon.wpn_numberDie = 2;
                    makeMonster.obj_Weapon.wpn_damModifier = 2;
                    makeMonster.obj_Weapon.wpn_name = "massive fist";
                    makeMonster.obj_Weapon.wpn_ammo = 99;
                    makeMonster.obj_Weapon.wpn_interval = 150;
                    makeMonster.obj_Weapon.wpn_frameCount = 3;
                    makeMonster.obj_Weapon.wpn_ammoName = "fireball";
                    makeMonster.obj_Weapon.wpn_range = 10;
                    makeMonster.obj_interval = 500;
                    makeMonster.obj_frameCount = 8;
                    makeMonster.obj_experience = 10;
                    monsterFound = true;
                }

            }


            // The loop exits only after some branch set monsterFound, so at this point a kind is
            // fully applied.
            makeMonster.obj_alive = true;
            // Maximum health copies the rolled health before any strength adjustment. Difficulty
            // and level changes below affect strength only, never health.
            makeMonster.obj_maxhealth = makeMonster.obj_health;



            // On "Hard", strength gains 15 percent, truncated to an int. For example, 10 becomes
            // 10 + 1 = 11, and 14 becomes 14 + (int)2.1 = 16. The outer assignment stores the same
            // sum that += already produced.
            if (option.opt_dificulty == "Hard") makeMonster.obj_strength = makeMonster.obj_strength += (int)(makeMonster.obj_strength * 0.15);
            // Integer division adds one point per full 7 levels: level 6 adds 0, 13 adds 1, and 21
            // adds 3. It is applied after the Hard bonus, so the 15 percent doesn't scale it.
            makeMonster.obj_strength += level/7;

            // This replaces every earlier sound assignment with "Sounds\monster\" plus obj_name.
            // Each kind, including those whose case loaded no sound and the four special ones,
            // needs a sound asset named exactly like its display name.
            makeMonster.obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\monster\\" + makeMonster.obj_name);
            // When the static cheater flag is set, announces the created kind's name with
            // OnScreenMessage at "High" priority.
            if (cheater) OnScreenMessage.StartMessage("Created a " + makeMonster.obj_name, "High");
        }
    }
}
