/*
 * Carries one required activity id as a protobuf-net message. It raises PropertyChanged whenever
 * the id is set and keeps unrecognised wire fields in an extension object for re-encoding.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Activity
{
	[Serializable]
	[ProtoBuf.ProtoContract(Name = "HPRebateAward")]
	public class HPRebateAward : IExtensible, INotifyPropertyChanged
	{
		private int _activityId;

		private IExtension extensionObject;

		public event PropertyChangedEventHandler PropertyChanged;

		public HPRebateAward()
		{
		}

		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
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
				// Raised even when the new id equals the old one, since the setter does no
				// comparison.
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
