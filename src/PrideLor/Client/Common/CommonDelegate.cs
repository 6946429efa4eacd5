using System;
using UnityEngine;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Yields a sort key for t; all keys from one delegate must be comparable with each other.
    /// </summary>
    public delegate IComparable GetComparable<T>(T t);    
}
