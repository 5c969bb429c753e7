/*
 * Generic serializable holder that lets an inspector field switch between an inline constant and a
 * shared Variable asset; the typed references in this namespace derive from it. All reads and
 * writes go through value, which picks the store from useConstant and falls back to the constant,
 * or logs, when the variable cannot be used.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class Reference<T, VarT> : ReferenceBaseClass
    {

    #region Value store

        [SerializeField] public T constantValue;

        [SerializeField] public VarT variable;

        /// <summary>
        /// Defaults to true, so a new field uses constantValue until a variable is chosen.
        /// </summary>
        [SerializeField] public bool useConstant = true;


        public T value
        {
            get
            {
                try
                {
                    // The as-cast yields null when variable is unassigned or of another type, so
                    // reading .value throws and the catch below returns constantValue instead.
                    return useConstant ? constantValue : (variable as Variable<T, VarT>).value;

                }
                catch (System.Exception e)
                {
                    DebugMessage.LogWarning(debug, this, "Cant get variable value, returning constant value. " + e);
                    return constantValue;
                }
            }
            set
            {
                // In constant mode the variable is never touched, even if one is assigned.
                if (useConstant) { constantValue = value; }
                else
                {
                    try
                    {
                        DebugMessage.Log(debug, this, variable.ToString() + " = " + value.ToString());
                        (variable as Variable<T, VarT>).value = value;
                    }
                    catch (System.Exception e)
                    {
                        try
                        {
                            // Reached when the log line or the write throws, for example a null
                            // value making value.ToString() throw; default(T) is then written, and
                            // if there is no variable that throws too and the error below is
                            // logged unconditionally.
                            DebugMessage.LogWarning(debug, this, "Cant set variable value to null, setting to default(T). " + e);
                            (variable as Variable<T, VarT>).value = default(T);
                        }
                        catch
                        {
                            DebugMessage.LogError(true, this, "No variable assigned");
                        }
                    }
                }
            }
        }

    #endregion
    
    }
}
