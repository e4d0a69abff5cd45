/*
 * Command type that BallContext passes to MapBindings for its start signal; Execute takes no
 * action.
 */
using UnityEngine;
using DataPacker;
using com.bribevex.Common;
using com.bribevex.SDK;
using System.Security.Cryptography;

namespace com.bribevex.Context.Game.Ball
{
    public class BallStartCommand : CommandBase
    {
        public override void Execute()
        {
          
        }

    }
}
