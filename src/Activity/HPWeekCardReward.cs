/*
 * Protobuf-net request with one optional isYest integer. It reads 0 when unset and is encoded only
 * after it is assigned or its Specified flag is turned on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Activity
{
	[ProtoContract(Name = @"HPWeekCardReward")]
	[Serializable]
	public class HPWeekCardReward : IExtensible, INotifyPropertyChanged
	{
		/// <summary>
		/// Null tells an unsent isYest apart from an explicit 0, which the plain getter cannot
		/// show.
		/// </summary>
		private int? _isYest;
		private IExtension extensionObject;

		public HPWeekCardReward()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

		public event PropertyChangedEventHandler PropertyChanged;

		[ProtoMember(1, IsRequired = false, Name = @"isYest", DataFormat = DataFormat.TwosComplement)]
		public int isYest
		{
			get { return _isYest.HasValue ? _isYest.GetValueOrDefault() : default(int); }
			set { _isYest = value; this.OnPropertyChanged("isYest"); }
		}
		[XmlIgnore, global::System.ComponentModel.Browsable(false)]
		public bool isYestSpecified
		{
			get { return _isYest != null; }
			// Setting true on an unset field stores 0, so the request then carries an explicit
			// zero. Setting false clears it.
			set { if (value == (_isYest == null)) _isYest = value ? this.isYest : null; }
		}
		private bool ShouldSerializeisYest() => isYestSpecified; 
		private void ResetisYest() => isYestSpecified = false;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
