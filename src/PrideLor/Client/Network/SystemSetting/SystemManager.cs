/*
 * A single shared instance holds the server's switches. Functions are tracked as a set, and the
 * two recharge flags are plain fields that this class never changes.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Network.SystemSetting
{
    /// <summary>
    /// The server's switches: which functions are open, and whether recharging is.
    /// </summary>
    public class SystemManager
    {
        /// <summary>
        /// The instance is created with the type and is the one SysMgr returns.
        /// </summary>
        private static readonly SystemManager m_SysMgr = new SystemManager();

        private readonly HashSet<FunctionSwitch> m_OpenFunctions = new HashSet<FunctionSwitch>();

        public bool m_RechargeOpen;
        public bool m_FirstRechargeOpen;

        public static SystemManager SysMgr
        {
            get { return m_SysMgr; }
        }

        public bool GetFunctionState(FunctionSwitch function)
        {
            // A function that was never set counts as closed.
            return m_OpenFunctions.Contains(function);
        }

        /// <summary>
        /// Opening or closing a function twice has the same effect as doing it once.
        /// </summary>
        public void SetFunctionState(FunctionSwitch function, bool isOpen)
        {
            if (isOpen)
            {
                m_OpenFunctions.Add(function);
            }
            else
            {
                m_OpenFunctions.Remove(function);
            }
        }
    }
}
