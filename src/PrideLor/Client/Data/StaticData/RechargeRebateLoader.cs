/*
 * A coroutine that checks five folders in a fixed order and stores the text of the first file
 * found in ReChargeRebateMgr.StrRuleData. The search stops at that file, and if no folder holds
 * it, an error is logged.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using PrideLor.Client.Logic.Charge;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// Loads the recharge rebate rule text from the first data folder that holds the file.
    /// </summary>
    public class RechargeRebateLoader
    {
        public IEnumerator Load(string staDataDir, string staDataWWWDir, string inStaDataDir, string inStaDataWWWDir, string netStaDataDir, string fileName)
        {
            foreach (string dir in new[] { staDataDir, staDataWWWDir, inStaDataDir, inStaDataWWWDir, netStaDataDir })
            {
                // A null folder makes Path.Combine throw.
                string path = Path.Combine(dir, fileName);
                if (File.Exists(path))
                {
                    ReChargeRebateMgr.StrRuleData = File.ReadAllText(path);
                    yield break;
                }
                // It waits a frame after each folder that lacks the file, so when none has it, the
                // error comes after five frames.
                yield return null;
            }
            Debug.LogError("Recharge rebate rule file not found: " + fileName);
        }
    }
}
