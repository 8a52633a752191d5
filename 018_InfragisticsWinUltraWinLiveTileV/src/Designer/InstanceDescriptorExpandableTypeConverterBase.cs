using Infragistics.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Infragistics.Win.UltraWinLiveTileView.Designer
{
   /// <summary>
   /// The base class of the TypeConverters that convert nested types of the controls 
   /// into an <see cref="InstanceDescriptor"/>.
   /// </summary>
   /// <typeparam name="T">The type of content being converted.</typeparam>
   public abstract class InstanceDescriptorExpandableTypeConverterBase<T> : ExpandableObjectConverter
      where T : ISupportShouldSerializeHelper
   {
      /// <summary>
      /// This method is overridden to support conversions from the <typeparamref name="T"/> to
      /// an <see cref="InstanceDescriptor"/>.
      /// </summary>
      /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
      /// <param name="destinationType">A <see cref="Type"/> that represents the destination type.</param>
      /// <returns><b>True</b> if <paramref name="destinationType"/> is <see cref="InstanceDescriptor"/>, otherwise
      /// the base class method is returned.</returns>
      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
      {
         // Lets the designer produce constructor calls for nested settings instead of property
         // assignments.
         if (destinationType == typeof(InstanceDescriptor))
            return true;

         return base.CanConvertTo(context, destinationType);
      }

      /// <summary>
      /// Retrieves the <see cref="Type"/>'s of the parameters for the constructor needed to instantiate an instance 
      /// of <typeparamref name="T"/>.
      /// </summary>
      /// <returns>The list of <see cref="Type"/>'s for the constructor's parameters.</returns>
      internal virtual List<Type> GetConstructorParamTypes()
      {
         return new List<Type>();
      }

      /// <summary>
      /// Retrieves the values of the parameters for the constructor needed to instantiate an instance 
      /// of <typeparamref name="T"/>.
      /// </summary>
      /// <param name="item">The item whose <see cref="Type"/> is of <typeparamref name="T"/>.</param>
      /// <returns>The list of values for the constructor's parameters.</returns>
      internal virtual List<object> GetConstructorParamValues(T item)
      {
         return new List<object>();
      }

      /// <summary>
      /// This method is overridden to support converting the <typeparamref name="T"/> to
      /// an <see cref="InstanceDescriptor"/>.
      /// </summary>
      /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
      /// <param name="culture">A <see cref="CultureInfo"/>.</param>
      /// <param name="value">The value to be converted.</param>
      /// <param name="destinationType">A <see cref="Type"/> that represents the destination type.</param>
      /// <returns>An instance of <see cref="InstanceDescriptor"/>.</returns>
      public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
      {
         if (destinationType == null)
            throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_20"));

         if (destinationType == typeof(InstanceDescriptor) && value is T)
         {
            var nestItem = (T)value;
            var constructor = (ConstructorInfo)null;
            var paramTypes = this.GetConstructorParamTypes();
            var paramValues = this.GetConstructorParamValues(nestItem);

            // If no public constructor matches the parameter types, conversion falls to the base
            // converter.
            constructor = nestItem.GetType().GetConstructor(paramTypes.ToArray());

            if(constructor != null)
            {
               // The descriptor is complete only when nothing needs serializing, so the designer
               // otherwise still writes the changed properties after construction.
               var defaultValues = !nestItem.ShouldSerializeHelper(true);

               return new InstanceDescriptor(constructor, paramValues.ToArray(), defaultValues);
            }
         }

         return base.ConvertTo(context, culture, value, destinationType);
      }
   }
}
