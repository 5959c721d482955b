using System;

#region HeapValue

/// <summary>
/// Inside this interface the name ValueType is the type parameter, not System.ValueType. It must be
/// a struct.
/// </summary>
internal interface HeapValue<ValueType> where ValueType : struct
{
	ValueType Value{ set; get; }
	byte[] Bytes{ set; get; }
}

#endregion
	
#region EncryptionAlgorithm

/// <summary>
/// 暗号化関係のインターフェース
/// ほかの暗号化を提供する際に使用
/// </summary>
internal interface EncryptionAlgorithm<ExpressionType>
{
	/// <summary>
	/// 暗号化されたデータを解読
	/// </summary>
	byte[] Decryption(byte[] encryptedVal, byte[] key);

	/// <summary>
	/// データを暗号化
	/// </summary>
	byte[] Encryption(byte[] encryptedVal, byte[] key);

	/// <summary>
	/// 暗号化の形式によって、その形式の式を配列に含めます。
	/// </summary>
	ExpressionType GetExpressionValue(byte[] value);
	
	/// <summary>
	/// 配列に格納されている1のビットの数
	/// </summary>
	byte NumberOfSetBits(byte[] value);
}

#endregion
