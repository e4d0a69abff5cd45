/*
 * Unity entry component that builds the activity context in Awake, bound to this object.
 */
using UnityEngine;
using strange.extensions.context.impl;
using com.bribevex.Context;

public class ActivityRoot : ContextRoot<ActivityRoot, ActivityContext>
{
    void Awake()
    {
        Context = new ActivityContext(this);
	}
}
