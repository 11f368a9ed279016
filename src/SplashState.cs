/*
 * Opens the splash layout with the urgent switch type and a true flag, then finishes through the
 * base Init.
 */
using System.Collections;
using System.Collections.Generic;

public class SplashState : AbstractState
{
    public SplashState() : base(AppController.SPLASH)
    {
    }

    public override IEnumerator Init(params object[] data)
    {
        LayoutSystem.Instance.SwitchLayout<SplashLayout>("splash", LayoutSystem.SwitchType.URGENT, false, true);
        return base.Init(data);
    }
}
