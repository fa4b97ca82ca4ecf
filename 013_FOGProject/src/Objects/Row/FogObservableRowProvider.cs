/*
 * Wraps a row so that subclass property setters write field values through the row's indexer and
 * raise PropertyChanging and PropertyChanged around each write. Each SetRowValue overload chooses
 * a formatter (the one supplied, otherwise one derived from the property type) and converts the
 * new value with it before storing it. Only the IFogRow constructor subscribes to the row's
 * events, re-raising its value changes (keyed by field internal name) and external changes with
 * this provider as sender. Providers built from an IRowBuffer never raise RowValueChanged or
 * RowExternallyChanged, because those events are invoked only from the private handlers.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.Objects.Row
{
	public abstract class FogObservableRowProvider : FogRowProvider, IFogObservableRowProvider
	{
		#region Fields

		/// <summary>
		/// Shared by every instance; the FieldChangeContext overload uses it to skip the write and
		/// both events when the stored value already equals the formatted new value.
		/// </summary>
		private static readonly FogRowValueComparer ValueComparer = new FogRowValueComparer();

		#endregion

		#region Constructors

		protected FogObservableRowProvider(IFogRow row)
			: base(row)
		{
			row.ExternallyChanged += OnRowExternallyChanged;
			row.RowValueChanged += OnRowValueChanged;
		}

		/// <summary>
		/// Translates the numeric field index into the field's internal name; if the row's element
		/// has no field at that index, nothing is raised.
		/// </summary>
		private void OnRowValueChanged(IFogRow sender, int valueIndex, object previousValue)
		{
			var handler = RowValueChanged;
			if (handler != null)
			{
				var field = sender.Element.Fields[valueIndex];
				if (field != null)
				{
					handler(this, new ItemPropertyChangedEventArgs<IFogObservableRowProvider>(this, field.InternalName, previousValue));
				}
			}
		}

		private void OnRowExternallyChanged(object sender, EventArgs eventArgs)
		{
			// The row's original sender and arguments are dropped; listeners see this provider and
			// empty arguments.
			RowExternallyChanged?.Invoke(this, EventArgs.Empty);
		}

		protected FogObservableRowProvider(IRowBuffer esriRow, IFogElement element)
			: base(esriRow, element) { }

		#endregion

		#region Methods

		/// <summary>
		/// Nullable booleans are stored through POSITIVE_BOOLEAN_FORMATTER rather than as raw bool?
		/// values.
		/// </summary>
		protected void SetRowValue(string internalFieldName, bool? newValue, Expression<Func<bool?>> oldValueExpression)
		{
			SetRowValue(internalFieldName, newValue, oldValueExpression, StandardRowValueFormatters.POSITIVE_BOOLEAN_FORMATTER);
		}

		protected void SetRowValue(string internalFieldName, bool newValue, Expression<Func<bool>> oldValueExpression)
		{
			// The lambda adapts the shared formatter to Func<bool, object>, so non-nullable
			// booleans are stored in the same form.
			SetRowValue(internalFieldName, newValue, oldValueExpression, (v) => StandardRowValueFormatters.POSITIVE_BOOLEAN_FORMATTER(v));
		}

		/// <summary>
		/// With no formatter and no type-based one, the raw T is passed on; otherwise the formatted
		/// object is what reaches Row[internalFieldName]. The row's current value serves as the old
		/// value.
		/// </summary>
		protected void SetRowValue<T>(string internalFieldName, T newValue, Expression<Func<T>> propertyNameExpression, Func<T, object> formatter = null)
		{
			if (formatter == null)
			{
				formatter = CreateCustomFormatter<T>();
			}

			if (formatter == null)
			{
				FogObservableRowSupportExtension.SetPropertyValue(PropertyChanged, PropertyChanging, newValue, Row[internalFieldName], propertyNameExpression, (T v) =>
					{
						Row[internalFieldName] = v;
					});
			}
			else
			{
				FogObservableRowSupportExtension.SetPropertyValue<T, object>(PropertyChanged, PropertyChanging, newValue, Row[internalFieldName], propertyNameExpression, (object v) =>
				{
					Row[internalFieldName] = v;
				}, formatter);
			}
		}

		/// <summary>
		/// Steps run in a fixed order: format, compare with the current row value, raise Changing,
		/// write to FieldName, raise Changed, with events named by PropertyName.
		/// </summary>
		protected void SetRowValue<T>(FieldChangeContext<T> changeContext)
		{
			if (changeContext == null)
			{
				throw new ArgumentNullException("changeContext");
			}

			var formatter = changeContext.Formatter;
			if (formatter == null)
			{
				formatter = CreateCustomFormatter<T>();
			}

			object newValue = formatter != null ? formatter(changeContext.NewValue) : changeContext.NewValue;

			object currentValue = Row.GetRowValue<object>(changeContext.FieldName);

			if (ValueComparer.AreEqualValues(currentValue, newValue))
			{
				return;
			}

			PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(changeContext.PropertyName));
			Row[changeContext.FieldName] = newValue;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(changeContext.PropertyName));
		}

		/// <summary>
		/// For properties with no row field; the caller supplies both the old value and the setter.
		/// </summary>
		protected void SetNoRowPropertyValue<T>(T newValue, T oldValue, Expression<Func<T>> propertyNameExpression, Action<T> setter)
		{
			FogObservableRowSupportExtension.SetPropertyValue(PropertyChanged, PropertyChanging, newValue, oldValue, propertyNameExpression, setter);
		}

		/// <summary>
		/// Example: an enum backed by short stores its value as a short, and a null input becomes
		/// 0; a nullable such enum keeps null. A decimal? is stored as double?. Any other type,
		/// including plain decimal or enums backed by byte or long, gets null, so its value is
		/// written unformatted.
		/// </summary>
		private Func<T, object> CreateCustomFormatter<T>()
		{
			var type = typeof(T);
			if (type.IsEnum)
			{
				if (Enum.GetUnderlyingType(type) == typeof(short))
				{
					return (v) => FogValuesConverter.ToNullableType<short>(v).GetValueOrDefault(0);
				}

				if (Enum.GetUnderlyingType(type) == typeof(int))
				{
					return (v) => FogValuesConverter.ToNullableType<int>(v).GetValueOrDefault(0);
				}
			}

			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
			{
				var genericType = type.GetGenericArguments()[0];
				if (genericType.IsEnum)
				{
					if (Enum.GetUnderlyingType(genericType) == typeof(short))
					{
						return (v) => FogValuesConverter.ToNullableType<short>(v);
					}

					if (Enum.GetUnderlyingType(genericType) == typeof(int))
					{
						return (v) => FogValuesConverter.ToNullableType<int>(v);
					}
				}

				if (genericType == typeof(decimal))
				{
					return (v) => FogValuesConverter.ToNullableType<double>(v);
				}
			}

			return null;
		}

		#endregion

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		public event PropertyChangingEventHandler PropertyChanging;

		public event EventHandler<ItemPropertyChangedEventArgs<IFogObservableRowProvider>> RowValueChanged;

		public event EventHandler RowExternallyChanged;

		#endregion

		#region Additional Classes

		protected abstract class PropertyChangeContext
		{
			protected PropertyChangeContext(string propertyName)
			{
				if (propertyName == null)
				{
					throw new ArgumentNullException("propertyName");
				}

				PropertyName = propertyName;
			}

			public string PropertyName { get; }
		}

		protected abstract class PropertyChangeContext<T> : PropertyChangeContext
		{
			protected PropertyChangeContext(string propertyName)
				: base(propertyName) { }

			public T NewValue { get; set; }

			public Func<T, object> Formatter { get; set; }
		}

		/// <summary>
		/// FieldName is only settable after construction; set it before passing the context to
		/// SetRowValue.
		/// </summary>
		protected class FieldChangeContext<T> : PropertyChangeContext<T>
		{
			public FieldChangeContext(string propertyName, T value)
				: base(propertyName)
			{
				NewValue = value;
			}

			public string FieldName { get; set; }
		}

		#endregion
	}
}
