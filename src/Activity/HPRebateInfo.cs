/*
 * Protobuf-net message holding one required activity id. It raises change notification on set and
 * has an extension slot that keeps unrecognised fields across a decode and re-encode.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Activity
{
	[Serializable]
	[ProtoBuf.ProtoContract(Name = "HPRebateInfo")]
	public class HPRebateInfo : IExtensible, INotifyPropertyChanged
	{
		private int _activityId;

		private IExtension extensionObject;

		public event PropertyChangedEventHandler PropertyChanged;

		public HPRebateInfo()
		{
		}

		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Creates the extension holder only when createIfMissing is true, so messages without
			// unknown fields carry no extra object.
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "activityId", DataFormat = DataFormat.TwosComplement)]
		public int activityId
		{
			get
			{
				return _activityId;
			}
			set
			{
				_activityId = value;
				this.OnPropertyChanged("activityId");
			}
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
