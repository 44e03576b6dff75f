/*
 * A Picker subclass that adds an Image string property backed by a bindable property.
 */
using System;
using Xamarin.Forms;

namespace PickerWithIcon.Controls
{
    public class CustomPicker : Picker
    {
        /// <summary>
        /// Defaults to an empty string, and bindings to it are two-way unless set otherwise.
        /// </summary>
        public static readonly BindableProperty ImageProperty = BindableProperty.Create(
            "Image",
            typeof(String),
            typeof(CustomPicker),
            string.Empty,
            BindingMode.TwoWay);

        public string Image
        {
            get { return (string)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }
    }
}
