/*
 * Protobuf-net request with a single optional version field. It reads as 1 when unset and is
 * written only once it is assigned or explicitly flagged.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Activity
{
	[ProtoContract(Name = @"HPWeekCardInfo")]
	[Serializable]
	public class HPWeekCardInfo : IExtensible, INotifyPropertyChanged
	{
		private int? _version;
		private IExtension extensionObject;

		public HPWeekCardInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

		public event PropertyChangedEventHandler PropertyChanged;


		[ProtoMember(1, IsRequired = false, Name = @"version", DataFormat = DataFormat.TwosComplement)]
		public int version
		{
			// A fresh object reports version 1 yet sends nothing. Assigning 1 explicitly makes the
			// field present, so it is then encoded.
			get { return _version.HasValue ? _version.GetValueOrDefault() : 1; }
			set { _version = value; this.OnPropertyChanged("version"); }
		}
		[XmlIgnore, global::System.ComponentModel.Browsable(false)]
		public bool versionSpecified
		{
			get { return _version != null; }
			// Changes presence only on a real change. Enabling it on an unset field pins the
			// current reading, 1, into the backing field.
			set { if (value == (_version == null)) _version = value ? this.version : null; }
		}
		private bool ShouldSerializeversion() { return versionSpecified; }
		private void Resetversion() { versionSpecified = false; }

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
