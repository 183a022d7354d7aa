using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Windows;
using System.Windows.Data;

namespace Fentenor.Plugin.Styling.Languages
{
	/// <summary>
	/// Translation source uses binding to update text on Language change.
	/// The source generates PropertyChanged event for that source is updated using the Key for Language (eqv strings)
	///
	/// PROBLEM
	/// Not all resources (strings) are successfully updated when using this translation source.
	///
	/// SOLUTION
	/// I ended up using a different localization implementation.
	///
	/// I would not use <see cref="TranslationSource_DEPRECATED"/>
	/// </summary>
	public class TranslationSource_DEPRECATED : INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance, so every binding hears the same change event.
		/// </summary>
		private static readonly TranslationSource_DEPRECATED instance = new TranslationSource_DEPRECATED();
		public static TranslationSource_DEPRECATED Instance => instance;

		private readonly ResourceManager resManager = Resources.ResourceManager;
		/// <summary>
		/// While null, GetString uses the thread's current UI culture.
		/// </summary>
		private CultureInfo currentCulture = null;

		//indexer
		public string this[string key] => resManager.GetString(key, currentCulture);

		public CultureInfo CurrentCulture
		{
			get => currentCulture;

			set
			{
				if (currentCulture != value)
				{
					currentCulture = value;

					var handler = PropertyChanged;
					// An empty property name tells WPF that every property changed, so all "[key]"
					// indexer bindings re-read their text.
					handler?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}

	/// <summary>
	///   A binding for localized text/labels
	///  <Label Content="{Binding Source={x:Static res:SR.Key_Something, IsAsync=True},
	///                            UpdateSourceTrigger=PropertyChanged, Mode=OneTime}"/>
	///
	///  -OR-
	///                    <Label Content="{lcs:LocExtension Key_Something}" />
	/// </summary>
	public class LocExtension_DEPRECATED : System.Windows.Data.Binding
	{
		/// <summary>
		/// The path "[name]" binds to the source's string indexer using this key.
		/// </summary>
		public LocExtension_DEPRECATED(string name) : base("[" + name + "]")
		{
			// OneWay lets bound text update when CurrentCulture changes.
			Mode = BindingMode.OneWay;
			Source = TranslationSource_DEPRECATED.Instance;
		}
	}
}
