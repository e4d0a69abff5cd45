using UnityEngine;
using DataPacker;
using com.bribevex.Common;
using com.bribevex.SDK;
using System.Security.Cryptography;
using com.bribevex.Enum;

namespace com.bribevex.Context.Game.Ball
{
    public class BallStartCommand : CommandBase
    {
        public override void Execute()
        {
          
        }

    }
}
