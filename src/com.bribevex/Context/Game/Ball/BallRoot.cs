/*
 * Unity entry object that creates the ball context in Awake and passes itself as the view.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace com.bribevex.Context.Game.Ball
{
    public class BallRoot : ContextRoot<BallRoot, BallContext>
    {
        void Awake()
        {
            Context = new BallContext(this);
        }
    }
}
