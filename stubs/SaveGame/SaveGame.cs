// Stand-in for the SaveGame storage plug-in: keeps each saved value by its key, in memory.
using System.Collections.Generic;

public static class SaveGame
{
    private static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

    public static void Save<T>(string identifier, T obj) => Values[identifier] = obj;

    public static T Load<T>(string identifier, T defaultValue = default) =>
        Values.TryGetValue(identifier, out var v) && v is T t ? t : defaultValue;
}
