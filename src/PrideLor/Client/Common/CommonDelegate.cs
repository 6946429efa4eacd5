using System;
using UnityEngine;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Yields a sort key for t; all keys from one delegate must be comparable with each other.
    /// </summary>
    public delegate IComparable GetComparable<T>(T t);    

    public delegate T CallbackReturn<T>();

    /// <summary>
    /// Makes a new T; Create serves as a CallbackReturn of T or of a base of T.
    /// </summary>
    public static class CreateInstance<T> where T : new()
    {
        public static T Create()
        {
            return new T();
        }
    }
}
