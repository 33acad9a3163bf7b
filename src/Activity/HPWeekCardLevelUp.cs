/*
 * Protobuf-net request naming one required activeWeekCardId. It raises PropertyChanged on set and
 * keeps any unrecognised wire fields in its extension object.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Activity
{
	[ProtoContract(Name = @"HPWeekCardLevelUp")]
	[Serializable]
	public class HPWeekCardLevelUp : IExtensible, INotifyPropertyChanged
	{
		private int _activeWeekCardId;
		private IExtension extensionObject;

		public HPWeekCardLevelUp()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Required, so the id is written even when it is 0. protobuf-net identifies it by field
		/// number 1, not by the property name.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"activeWeekCardId", DataFormat = DataFormat.TwosComplement)]
		public int activeWeekCardId
		{
			get { return _activeWeekCardId; }
			set { _activeWeekCardId = value; this.OnPropertyChanged("activeWeekCardId"); }
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
