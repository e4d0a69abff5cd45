/*
 * Empty singleton that serves as the model registered by GameContext and injected into game
 * commands and mediators.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Context.Game
{
    public class GameModel : Singleton<GameModel>
    {
    }
}
