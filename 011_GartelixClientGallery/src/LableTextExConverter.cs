/*
 * Lets the Windows Forms designer serialize a LableTextEx as a call to its public parameterless
 * constructor, and passes every other target type to the base TypeConverter.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Gartelix.Client.Gallery;


namespace Gartelix.Client.Gallery
{
    internal class LableTextExConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (Object.ReferenceEquals(destType, typeof(InstanceDescriptor)))
            {
                return true;
            }

            return base.CanConvertTo(context, destType);

        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destType)
        {
            if (Object.ReferenceEquals(destType, typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)))
            {
                // The descriptor carries no arguments and isComplete false, so the instance's own
                // values are not passed to the constructor and must be written by the serializer
                // as separate property assignments.
                ConstructorInfo ci = typeof(LableTextEx).GetConstructor(Type.EmptyTypes);

                return new InstanceDescriptor(ci, null, false);
            }
            
            return base.ConvertTo(context, culture, value, destType);
        }

    }
}
