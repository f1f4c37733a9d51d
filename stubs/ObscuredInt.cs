// Stand-in for the Anti-Cheat Toolkit's ObscuredInt (CodeStage.AntiCheat.ObscuredTypes): an int kept
// XOR-ed with a random key.
namespace CodeStage.AntiCheat.ObscuredTypes {
	public struct ObscuredInt {
		static System.Random s_rand = new System.Random();
		int m_iKey;
		int m_iHidden;

		public static implicit operator ObscuredInt(int value) {
			ObscuredInt o = new ObscuredInt();
			o.m_iKey = s_rand.Next();
			o.m_iHidden = value ^ o.m_iKey;
			return o;
		}

		public static implicit operator int(ObscuredInt value) { return value.m_iHidden ^ value.m_iKey; }

		public override string ToString() { return ((int)this).ToString(); }
	}
}
