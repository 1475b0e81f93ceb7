/// <summary>
/// Sums TimeKeeper.Inst.deltaTime on each Tick call, starting from zero; Reset and SetTime
/// overwrite the total.
/// </summary>
public class CRealTimeCounter
{
    //
    // 변수
    //
    private float mTime;
    

    public CRealTimeCounter()
    {
        Reset();
    }

    public void Reset()
    {
        mTime = 0.0f;
    }

    public float GetTime()
    {
        return mTime;
    }

    public void Tick()
    {
        // The total grows only when Tick runs, so a skipped call loses that step's delta.
        mTime += TimeKeeper.Inst.deltaTime;
    }

    public void SetTime(float aTime)
    {
        mTime = aTime;
    }
}
