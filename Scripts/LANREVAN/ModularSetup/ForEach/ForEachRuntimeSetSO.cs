/*
 * Adds to ForEachSO a call that runs the wrapped loop over a runtime set passed in at call time,
 * instead of the assigned one.
 */
namespace LANREVAN.ModularSetup.ForEach
{
    public class ForEachRuntimeSetSO<TforE, T, VarT, RefT, RunT, RefRunT> : ForEachSO<TforE> where TforE : ForEachRuntimeSet<T, VarT, RefT, RunT, RefRunT> where VarT : Variable<T, VarT> where RefT : Reference<T, VarT> where RunT : RuntimeSet<T, VarT, RunT> where RefRunT : RuntimeSetReference<T, VarT, RunT>
    {
        public void OnForEach(RunT target)
        {
            DebugMessage.Log(debug, this, $"On For Each on target {target}");
            forEach.OnForEach(target);
        }
    }
}
