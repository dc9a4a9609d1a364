using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// JsonUtility reads and writes objects only, so an array is wrapped in one.
/// </summary>
public static class JsonHelper
{
    [System.Serializable]
    class Wrapper<T>
    {
        public T[] Items;
    }

    public static T[] FromJson<T>(string json)
    {
        return JsonUtility.FromJson<Wrapper<T>>(json).Items;
    }

    public static string ToJson<T>(T[] array, bool prettyPrint)
    {
        return JsonUtility.ToJson(new Wrapper<T> { Items = array }, prettyPrint);
    }

    /// <summary>
    /// Copies each entry field by field into the other save form, ObscuredInt to int and back.
    /// </summary>
    public static List<TTo> ConvertList<TFrom, TTo>(List<TFrom> list) where TTo : new()
    {
        return list.Select(from =>
        {
            TTo to = new TTo();
            foreach (FieldInfo field in typeof(TTo).GetFields())
            {
                object value = typeof(TFrom).GetField(field.Name).GetValue(from);
                if (value is ObscuredInt obscured)
                {
                    value = (int)obscured;
                }
                else if (field.FieldType == typeof(ObscuredInt))
                {
                    value = (ObscuredInt)(int)value;
                }
                field.SetValue(to, value);
            }
            return to;
        }).ToList();
    }
}
