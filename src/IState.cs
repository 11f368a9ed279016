/**
 * Interface desing pattern State implementation
 * */
public interface IState
{
    /**
     * Type of the state to be inserted in the cached states
     * */
    string Type { get; }

    /**
     * Called by State Machine every time it changes to this state
     * This method receives generic data, check if received data here.
     * */
    void Init(params object[] data);

    /**
     * Called by State Machine everytime the state is changed and this state is cached
     * */
    void Dispose();
}
