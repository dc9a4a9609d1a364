// Stand-in for the Anti-Cheat Toolkit's ObscuredInt (CodeStage.AntiCheat.ObscuredTypes): no
// encryption, a plain value field; its serialized form carries currentCryptoKey, the field name
// by which a save in the obscured form is told apart.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredInt
    {
        public int currentCryptoKey;
        public int value;

        public static implicit operator ObscuredInt(int value) => new ObscuredInt { value = value };
        public static implicit operator int(ObscuredInt obscured) => obscured.value;
        public static ObscuredInt operator ++(ObscuredInt obscured) => obscured.value + 1;
        public override string ToString() => value.ToString();
    }
}
