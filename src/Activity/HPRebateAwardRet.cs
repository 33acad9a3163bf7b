/*
 * Wraps a single required receiveAward integer as a protobuf-net reply. Because the field is
 * required, it is written even at zero, and unknown fields from the sender are held in the
 * extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Activity
{
	[Serializable]
	[ProtoBuf.ProtoContract(Name = "HPRebateAwardRet")]
	public class HPRebateAwardRet : IExtensible, INotifyPropertyChanged
	{
		private int _receiveAward;

		private IExtension extensionObject;

		public event PropertyChangedEventHandler PropertyChanged;

		public HPRebateAwardRet()
		{
		}

		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "receiveAward", DataFormat = DataFormat.TwosComplement)]
		public int receiveAward
		{
			get
			{
				return _receiveAward;
			}
			set
			{
				_receiveAward = value;
				// Notification follows the store, so handlers reading receiveAward see the new
				// value.
				this.OnPropertyChanged("receiveAward");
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
