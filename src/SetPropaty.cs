/*
 * Holds thirteen inspector-assigned strings that describe one scene object, each kept in a
 * serialized private field behind a public property that outside code can read but not assign. The
 * private parameterless methods overwrite chosen fields with literal values. Several come in pairs
 * where a ...Rev method writes the other value of the same field. No method here calls another.
 */
using UnityEngine;

// オブジェクトに設定されているパラメータを管理するクラス
public class SetPropaty : MonoBehaviour{

	// カテゴリ
    [SerializeField]private string Category;
	/// <summary>
	/// Every property follows this shape. The getter returns the serialized field, and the private
	/// setter means only this class can change it. Because the methods below write the backing
	/// fields directly, a property read always reflects the latest method call or the inspector
	/// value.
	/// </summary>
	public string category {
		get{ return this.Category; }
		private set{ this.Category = value; }
	}

	// 名前
	[SerializeField]private string Namae;
	public string namae {
		get{ return this.Namae; }
		private set{ this.Namae = value; }
	}

	// アイコン名前
	[SerializeField]private string IconName;
	public string iconName {
		get{ return this.IconName; }
		private set{ this.IconName = value; }
	}

	// Aアイコン
	[SerializeField]private string Aicon;
	public string aicon {
		get{ return this.Aicon; }
		private set{ this.Aicon = value; }
	}

	// 位置
	[SerializeField]private string Ichi;
	public string ichi {
		get{ return this.Ichi; }
		private set{ this.Ichi = value; }
	}

	// パネル名前
	[SerializeField]private string PanelName;
	public string panelName {
		get{ return this.PanelName; }
		private set{ this.PanelName = value; }
	}

	// パネル
	[SerializeField]private string Panel;
	public string panel {
		get{ return this.Panel; }
		private set{ this.Panel = value; }
	}

	// 文言1
	[SerializeField]private string Bun1;
	/// <summary>
	/// Message text in Bun1 and Bun2 joins four languages with '/'. The order is Japanese, English,
	/// traditional Chinese and simplified Chinese, which matches the member order of
	/// TextManager.LANGUAGE.
	/// </summary>
	public string bun1 {
		get{ return this.Bun1; }
		private set{ this.Bun1 = value; }
	}
    
    // 文言2
    [SerializeField] private string Bun2;
	public string bun2 {
		get{ return this.Bun2; }
		private set{ this.Bun2 = value; }
	}

	// 説明
	[SerializeField]private string Setsumei;
	public string setsumei {
		get{ return this.Setsumei; }
		private set{ this.Setsumei = value; }
	}

	// 効果
	[SerializeField]private string Kouka;
	public string kouka {
		get{ return this.Kouka; }
		private set{ this.Kouka = value; }
	}

	// 材質
	[SerializeField]private string Zaishitu;
	public string zaishitu {
		get{ return this.Zaishitu; }
		private set{ this.Zaishitu = value; }
	}

	// 床
	[SerializeField]private string Yuka;
	public string yuka {
		get{ return this.Yuka; }
		private set{ this.Yuka = value; }
	}

	// ポンプデータ用メソッド
    void pompPropatyChange(){
        // Calling this and then pompPropatyChangeRev toggles Bun2 between this four-language
        // sentence and the literal "nashi".
        this.Bun2 = "何故か真横を向いてしまっている/It's turned sideways for some reason./不知為何面向著其他方向。/不知为何面向着其他方向。";
    }

    void pompPropatyChangeRev(){
        this.Bun2 = "nashi";
    }

	// 吊り橋データ用メソッド
	void itakirePropatyChange(){
		// Only Category and Bun1 change. The other fields keep their inspector values.
		this.Category = "map";
		this.Bun1 = "吊り橋だ/It's a suspension bridge./有吊橋。/有吊桥。";
	}

	// 橋（崖回）データ用メソッド
	void hashiYKmodelPropatyChange(){
		this.Zaishitu = "ishi";
		this.Bun1 = "橋は落ちてしまっている…/The bridge has collapsed.../吊橋斷了…。/吊桥断了…。";
	}

	// けデータ用メソッド
	void kePropatyChange(){
		// Rewrites five fields in one call, giving Category "npc", Namae "kaeru" and Kouka
		// "kaeru_React".
		this.Category = "npc";
		this.Namae = "kaeru";
		this.Bun1 = "nashi";
		this.Bun2 = "nashi";
		this.Kouka = "kaeru_React";
	}

	// 薙刀データ用メソッド
	void naginataPropatyChange(){
		// The naginata, magatama, zabuton_S and kagami methods share one shape. PanelName becomes
		// "nashi" and both message lines are replaced, with the same Bun2 text in all four.
		this.PanelName = "nashi";
		this.Bun1 = "古い薙刀が奉られている/An old naginata is enshrined here./奉祀著老舊的薙刀。/奉祀着老旧的薙刀。";
		this.Bun2 = "先程の陣気は、もう感じられない/I can no longer sense the aura from before./剛才感受到的陣氣已經消失了。/刚才感受到的阵气已经消失了。";
	}

	// 勾玉データ用メソッド
	void magatamaPropatyChange(){
		this.PanelName = "nashi";
        this.Bun1 = "大きな勾玉が奉られている/A large magatama is enshrined here./奉祀著巨大的勾玉。/奉祀着巨大的勾玉。";
		this.Bun2 = "先程の陣気は、もう感じられない/I can no longer sense the aura from before./剛才感受到的陣氣已經消失了。/刚才感受到的阵气已经消失了。";
	}

	// 座布団データ用メソッド
	void zabuton_SPropatyChange(){
		this.PanelName = "nashi";
        this.Bun1 = "大きな勾玉が奉られている/A large magatama is enshrined here./奉祀著巨大的勾玉。/奉祀着巨大的勾玉。";
        this.Bun2 = "先程の陣気は、もう感じられない/I can no longer sense the aura from before./剛才感受到的陣氣已經消失了。/刚才感受到的阵气已经消失了。";
	}

	// 鏡データ用メソッド
	void kagamiPropatyChange(){
		this.PanelName = "nashi";
        this.Bun1 = "美しい御神鏡が奉られている/A beautiful mirror is enshrined here./奉祀著美麗的御神鏡。/奉祀着美丽的御神镜。";
        this.Bun2 = "先程の陣気は、もう感じられない/I can no longer sense the aura from before./剛才感受到的陣氣已經消失了。/刚才感受到的阵气已经消失了。";
	}

	// 手拭い（マップとアイテム）データ用メソッド
	void tenuguiPropatyChange(){
		// Category alternates between "map" here and "item" in the Rev method. The db_oke pair
		// below does the same.
		this.Category = "map";
	}

	void tenuguiPropatyChangeRev(){
		this.Category = "item";
	}

	// 溝付き板（マップとアイテム）データ用メソッド
	void db_okePropatyChange(){
		this.Category = "map";
	}

	void db_okePropatyChangeRev(){
		this.Category = "item";
	}

	// 梯子データ用メソッド
	void hashigo_1PropatyChange(){
		this.Category = "obj";
	}

	// 壁掛け電話データ用メソッド
	void denwaPropatyChange(){
		this.Category = "map";
		this.Bun1 = "壁掛け電話がある/There is a wall-mounted telephone./牆上掛著壁掛式電話。/墙上挂着壁挂式电话。";
		this.Bun2 = "nashi";
	}

	// ロープデータ用メソッド
	void db_ropePropatyChange(){
        this.Category = "map";
    }

	// 影女データ用メソッド
	void koPropatyChange(){
		// Namae and Bun1 switch together in this pair, so the name and its message line change in
		// the same call.
		this.Namae = "kageonna";
		this.Bun1 = "妖鬼｢影女｣/Yoki - Kage-Onna/妖鬼「影女」/妖鬼「影女」";
	}

	void koPropatyChangeRev(){
		this.Namae = "shoujiMado";
		this.Bun1 = "障子貼りの引き戸、のようだが…?/It looks like an ordinary sliding door, but.../紙糊的拉門…嗎？/纸糊的拉门…吗？";
	}

	void jtPropatyChange(){
		// This pair moves Category between "enemyBody" and "enemy" and leaves every other field as
		// it was.
		this.Category = "enemyBody";
	}

	void jtPropatyChangeRev(){
		this.Category = "enemy";
	}

	void gondoraPropatyChange(){
		// Category becomes "map" here and "npc" in gondoraPropatyChangeRev.
		this.Category = "map";
	}

	void gondoraPropatyChangeRev(){
		this.Category = "npc";
	}

	void tansuB_1PropatyChange(){
		// Sets only Category. No counterpart in this class sets it back.
		this.Category = "map";
	}
}
