public class Cost {
	/// <summary>
	/// Free is null, so a null Cost stands for free.
	/// </summary>
	public static Cost Free = null;

	private int _coins;
	public int coins { set { _coins = value; } }

	private int _crystals;
	public int crystals { set { _crystals = value; } }

	public string iapId;

	/// <summary>
	/// For anything that is free
	/// </summary>
	public Cost() {
		_coins = 0;
		_crystals = 0;
		iapId = null;
	}

	public Cost(int coins, int crystals, string iapId) {
		_coins = coins;
		this._crystals = crystals;
		this.iapId = iapId;
	}
}
