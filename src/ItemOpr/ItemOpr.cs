using System;
using ProtoBuf;

namespace ItemOpr
{
	[ProtoContract(Name=@"HPItemUse")] [Serializable]
	public class HPItemUse : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)] public int itemId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"itemCount", DataFormat = DataFormat.TwosComplement)] public int itemCount { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
