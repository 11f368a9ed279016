/*
 * Registers the background music and sound-effect clips under keys, then moves straight to the
 * sync state. Later Play calls with these keys depend on this running first.
 */
using System.Collections;

public class InitState : AbstractState
{
    public InitState() : base(AppController.INIT)
    {
    }

    public override IEnumerator Init(params object[] data)
    {
        MusicPlayer.Instance.RegisterClip("background", "background_loop");

        FxPlayer.Instance.RegisterClip("right", "answer_right");
        FxPlayer.Instance.RegisterClip("wrong", "booh");
        FxPlayer.Instance.RegisterClip("start", "whistle_play");
        FxPlayer.Instance.RegisterClip("end", "whistle_end");
        FxPlayer.Instance.RegisterClip("interaction", "hit");
        FxPlayer.Instance.RegisterClip("fireworks", "firewerks");

        AppController.Instance.SetState(AppController.SYNC,false);


        return base.Init(data);
    }
}
