using UnityEngine;
public class Timer {
    const int MaxPhases = 50;
    public float[] phaseLengths;
    public int phaseCount;
    public int currentPhase;
    public bool isRunning;
    public bool isFinished;
    public float elapsed;
    public Timer(float theLength) {
        phaseLengths = new float[MaxPhases];
        phaseLengths[phaseCount] = theLength;
        phaseCount++;
    }
    /// <summary>
    /// At most MaxPhases phases in total, counting the one passed to the constructor.
    /// </summary>
    public void AddPhase(float theLength) {
        phaseLengths[phaseCount] = theLength;
        phaseCount++;
    }
    public float GetCurrentPhaseLength() {
        // Past the last of all MaxPhases slots there is no phase; its length reads as 0.
        return currentPhase < MaxPhases ? phaseLengths[currentPhase] : 0f;
    }
    public float GetPercentage() {
        // A zero-length phase gives 0/0 = NaN here (or x/0 = infinity), which is reported as fully
        // complete. After finishing, currentPhase equals phaseCount and reads a zero length, so
        // this still returns 1.
        float percentage = elapsed / GetCurrentPhaseLength();
        if (float.IsInfinity(percentage) || float.IsNaN(percentage)) {
            percentage = 1f;
        }
        return percentage;
    }
    public float GetPercentageInv() {
        float percentage = 1f - GetPercentage();
        if (float.IsInfinity(percentage) || float.IsNaN(percentage)) {
            percentage = 0f;
        }
        return percentage;
    }
    public void NextPhase() {
        currentPhase++;
        // Time beyond the phase length is dropped rather than carried over, so at most one phase
        // advances per frame.
        elapsed = 0f;
        if (phaseCount <= currentPhase) {
            isRunning = false;
            isFinished = true;
        }
    }
    public void Update() {
        if (isRunning) {
            elapsed += UnityEngine.Time.deltaTime;
            if (elapsed >= phaseLengths[currentPhase]) {
                NextPhase();
            }
        }
    }
    public void Start() {
        isRunning = true;
        isFinished = false;
        currentPhase = 0;
        elapsed = 0f;
    }
    public void End() {
        currentPhase = phaseCount;
        isRunning = false;
        isFinished = true;
    }
}
