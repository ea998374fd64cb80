/*
 * Gives names to fixed integer codes for game states, turn states, main menu buttons, death
 * outcomes and item and monster types. The enums list only some values, with gaps between them,
 * and the three static classes hold plain int constants instead.
 */
namespace DungeonDeeper
{
    // Names for the numbers the game's code uses for its states and types

    enum State { InGame_DeathReport = 6, HighScore = 7, HighEndlessMode = 27 }

    enum GameState { LoadGame = 18, SavedGamesMenu = 20 }

    enum TurnState { roomplayheromenu = 4, roomplaytutorialmenu = 15 }

    enum MainMenuButtons { Start = 1, LoadGame = 2, HowToPlay = 3, Credits = 4, Exit = 5 }

    enum Death { Died = 1, Dying = 2, Blended = 3 }

    enum WeaponType { NoWeapon = 0 }

    enum ArmourType { NoArmour = 0 }

    enum MonsterName { Skeleton = 12 }

    static class WndType { public const int SphereOfDominion = 99; }

    static class tswordtype { public const int OneHanded = 0; }

    static class tarmourtype { public const int Skin = 0; }
}
