// The program's small enum helper reached as cGlobalSettings.utilPDFEditorGlobal (PDFActionManager.SplitExtractAndComments draws link icons
// through it): the enum value whose [Description] or name is the given text.
using System;
using System.ComponentModel;

namespace AdvancedPDFEditor.AppClasses
{
    public class UtilPDFEditorGlobal
    {
        public object GetLinkFlagEnumFromDescription(string description, Type enumType)
        {
            foreach (System.Reflection.FieldInfo field in enumType.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                if ((attribute != null && attribute.Description == description) || field.Name == description)
                    return field.GetValue(null);
            }
            return Enum.ToObject(enumType, 0);
        }
    }
}
