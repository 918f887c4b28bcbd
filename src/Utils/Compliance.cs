using System;
using System.Reflection;

namespace Unity.Reflect.Utils
{
    /// <summary>
    /// For embedding a dll with unity you need unity pro license
    /// this ensures the dll is not embedded for Unity Personal
    /// </summary>
    internal static class Compliance
    {
        public static bool IsCompliant { get; }
        public static bool IsUnityEditor { get; }

        /// <summary>
        /// Outside the editor the UnityEditor type does not resolve, so IsCompliant stays true and
        /// IsUnityEditor stays false.
        /// </summary>
        static Compliance()
        {
            IsCompliant = true;

            const string editorWindowName = "UnityEditor.EditorWindow, UnityEditor";
            const string internalEditorUtilityName = "UnityEditorInternal.InternalEditorUtility";
            const string hasProName = "HasPro";
            var editorType = Type.GetType(editorWindowName)?.Assembly;
            if (editorType != null)
            {
                IsUnityEditor = true;
                var internalEditorUty = editorType.GetType(internalEditorUtilityName);
                // Reflection is used so this assembly builds without a reference to the editor
                // assemblies.
                var hasProMethod = internalEditorUty.GetMethod(hasProName, BindingFlags.Static | BindingFlags.Public);
                IsCompliant = (bool)hasProMethod.Invoke(null, null);
            }
        }
    }
}
