/*
 * Awake builds the SplashContext around this view, which maps bindings and starts the splash flow.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace Arithmagic.Splash
{
    public class SplashRoot : ContextView
    {
        void Awake()
        {
            context = new SplashContext(this);
        }
    }
}
