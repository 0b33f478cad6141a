/*
 * A Unity UI component for one upgradeable shop item, chosen by _type. When enabled, it reads the
 * item's upgrade level from PlayerPrefs into a static GameSetting field, or seeds PlayerPrefs from
 * that field on first run. It then shows the matching level objects, looks up the next rank's row
 * in CookingDataManager.Data.Upgrade through LoadInfo, picks the coin-only or coin-plus-gem price
 * panel, and finally locks or unlocks the item by comparing GameSetting.Num_Levels with
 * levelUnlock. A press (OnPointerDown) or ClickItem copies the loaded price, gem price, id and
 * name into the SetInfoProduct on popupInfo, fills the txt labels through ShowInfo, and shows the
 * popup. OnEnable (or updateState) must run before a click, because the click handlers reuse the
 * fields that LoadInfo sets.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;
using UnityEngine.UI;
using System;

/// <summary>
/// Implementing IPointerDownHandler lets Unity's EventSystem call OnPointerDown when this object's
/// UI element is pressed. ClickItem offers a second entry point with the same guards.
/// </summary>
public class DragProductUpgrade : MonoBehaviour, IPointerDownHandler
{
	#region UI

	/// <summary>
	/// Each level array is indexed by level. Elements 0–2 are switched on or off from the current
	/// level, and element 4 is switched on once the level reaches 3. Any array used by a case
	/// therefore needs at least five entries, or indexing throws IndexOutOfRangeException. Element
	/// 3 is never touched here.
	/// </summary>
	[SerializeField]
	private GameObject[] Pan_BurgerLv;
	[SerializeField]
	private GameObject[] Pan_HotdogLv;
	[SerializeField]
	private GameObject[] DishBurger;
	[SerializeField]
	private GameObject[] DishHotdog;
	[SerializeField]
	private GameObject[] Bun_BurgerLv;
	[SerializeField]
	private GameObject[] Bun_HotdogLv;
	/// <summary>
	/// HotdogLv is driven by the Sausage case and BurgerLv by the Meat case, not by the Hotdog and
	/// Burger cases. Those two cases use Bun_HotdogLv and Bun_BurgerLv.
	/// </summary>
	[SerializeField]
	private GameObject[] HotdogLv;
	[SerializeField]
	private GameObject[] BurgerLv;
	[SerializeField]
	private GameObject[] TomatoLv;
	[SerializeField]
	private GameObject[] ChetckupLv;
	[SerializeField]
	private GameObject[] CokeLv;
	[SerializeField]
	private GameObject[] SodaLv;
	[SerializeField]
	private GameObject[] ChesseLv;
	[SerializeField]
	private GameObject[] LettuceLv;
	/// <summary>
	/// PotatoLv is driven by the Machine case, and FriedLv by the Fried case.
	/// </summary>
	[SerializeField]
	private GameObject[] PotatoLv;
	[SerializeField]
	private GameObject[] FriedLv;

    /// <summary>
    /// When this object is active the item counts as locked, and both click handlers return without
    /// doing anything.
    /// </summary>
    [SerializeField]
    private GameObject iconLock;

	/// <summary>
	/// Serialized for the inspector, but LoadInfo overwrites it with the next rank's levelUnlock
	/// column whenever the level is below 3. At max level it keeps the last loaded or inspector
	/// value.
	/// </summary>
	public int levelUnlock;
	bool unlock;
	#endregion

	private string path = string.Empty;

	#region CONSTANCE
	/// <summary>
	/// Filled by LoadInfo and copied into the popup's nameItem text on click. It stays null until
	/// LoadInfo has run at least once.
	/// </summary>
	string _nameItem;
	/// <summary>
	/// Must carry a SetInfoProduct component. Both click handlers call GetComponent on it and write
	/// its fields without a null check.
	/// </summary>
	public GameObject popupInfo;
	/// <summary>
	/// Compared with the IdProduct column of the upgrade table in both LoadInfo and ShowInfo.
	/// </summary>
	public int idProduct;
	#endregion



    #region BTN
    /// <summary>
    /// LoadInfo writes the raw Price string here. Its parent's Image also receives the enable or
    /// disable sprite from the lock check.
    /// </summary>
    [SerializeField]
	Text txtPrice;
	/// <summary>
	/// Popup value labels whose meaning depends on _type. For the pans and Coke, txt1 and txt2 hold
	/// numeric levels and txt3 and txt4 hold the Index column. For the other items, txt1 and txt2
	/// hold the Index column directly.
	/// </summary>
	[SerializeField]
	Text txt1;
	[SerializeField]
	Text txt2;
	[SerializeField]
	Text txt3;
	[SerializeField]
	Text txt4;
	#endregion

	#region btnUp
	/// <summary>
	/// Labels inside objPriceAll, filled only when the next rank has a gem price above zero. The
	/// parent Image of txtPriceCoin is also re-skinned by the lock check.
	/// </summary>
	[SerializeField]
	Text txtPriceCoin;
	[SerializeField]
	Text txtPriceGem;
	//sprite
	public Sprite enalbe;
	/// <summary>
	/// The lock check swaps enalbe (unlocked) or disable (locked) onto the parent Images of
	/// txtPrice and txtPriceCoin.
	/// </summary>
	public Sprite disable;
	/// <summary>
	/// objPrice is the coin-only price panel and objPriceAll shows coin and gem together. At most
	/// one of them is active, and both are hidden once the level reaches 3.
	/// </summary>
	public GameObject objPrice;
	public GameObject objPriceAll;
	#endregion

	/// <summary>
	/// Re-fetched from popupInfo on every click rather than cached once.
	/// </summary>
	SetInfoProduct infoProduct;
	/// <summary>
	/// Selects which switch case runs. A Product_Type with no case leaves the level objects and
	/// price panels as they were, but the lock check still runs.
	/// </summary>
	public Product_Type _type;

	/// <summary>
	/// Both hold the values of the last rank LoadInfo read, which is the next upgrade, not the
	/// current one. A priceGem above zero selects the combined price panel.
	/// </summary>
	int price;
	int priceGem;

	/// <summary>
	/// Runs each time Unity enables the component and again through updateState. Every case follows
	/// the same pattern: sync the level with PlayerPrefs, toggle that item's level objects, then,
	/// if the level is below 3, load rank level+1 and choose a price panel; otherwise hide both
	/// panels and show element 4. The lock check after the switch runs for every type.
	/// </summary>
	void OnEnable(){
		
		// Each case works on its own PlayerPrefs key and GameSetting field, so the items level up
		// independently.
		switch (_type) {

		#region Round_Pan
		case Product_Type.Round_Pan:

			// If the key is absent, the GameSetting default is written so later runs find it. If
			// the key exists, the stored value replaces the static field, so PlayerPrefs is the
			// source of truth after the first run.
			if (!PlayerPrefs.HasKey ("Pan1")) {
				PlayerPrefs.SetInt ("Pan1", GameSetting.Round_Pan_Num);
			} else {
				GameSetting.Round_Pan_Num = PlayerPrefs.GetInt ("Pan1");
			}
			// Pans show cumulatively: with Round_Pan_Num = 2, elements 0 and 1 are active and
			// element 2 is inactive. With 0, all three are off.
			for (int i = 0; i < 3; i++) {
				if(i < GameSetting.Round_Pan_Num ){
					Pan_BurgerLv [i].SetActive (true);

				}
				else{
					Pan_BurgerLv [i].SetActive (false);
				
				}

			}

			// Ranks stop at 3, so the row read is always the next one. For example, Round_Pan_Num
			// = 1 gives LoadInfo(idProduct, 2), and that row's price is shown.
			if(GameSetting.Round_Pan_Num < 3){
				LoadInfo(idProduct,GameSetting.Round_Pan_Num+1);
				// A gem price above zero shows both amounts in the combined panel. Otherwise only
				// the single coin label inside objPrice is shown.
				if (priceGem > 0) {
					txtPriceCoin.text = price.ToString ();
					txtPriceGem.text = priceGem.ToString ();

					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				} else {


					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
					// A zero price replaces the Price text that LoadInfo wrote with "Free". This
					// replacement appears only in the Round_Pan case.
					if (price == 0) {
						txtPrice.text = "Free";
					}
				}
			}
		else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				// At level 3 the loop has left elements 0–2 active, and element 4 is added on top.
				// LoadInfo is skipped, so price, priceGem, levelUnlock and _nameItem keep their
				// previous values.
				Pan_BurgerLv [4].SetActive (true);
			}

			break;
		#endregion

		#region Square_Pan
		// Same flow as Round_Pan but with the "Pan2" key and Pan_HotdogLv. There is no "Free"
		// substitution.
		case Product_Type.Square_Pan:
			
			if (!PlayerPrefs.HasKey ("Pan2")) {
				PlayerPrefs.SetInt ("Pan2", GameSetting.Square_Pan_Num);
			} else {
				GameSetting.Square_Pan_Num = PlayerPrefs.GetInt ("Pan2");
			}
			for (int i = 0; i < 3; i++) {
				if(i < GameSetting.Square_Pan_Num ){
					Pan_HotdogLv [i].SetActive (true);
				}
				else{
					Pan_HotdogLv [i].SetActive (false);

				}
			}
			if(GameSetting.Square_Pan_Num < 3){
				LoadInfo(idProduct,GameSetting.Square_Pan_Num+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				Pan_HotdogLv [4].SetActive (true);
			}
				

			break;
		#endregion

		#region Dish_Bugger
		// Same cumulative display as the pans, stored under the "Disk1" key.
		case Product_Type.Dish_Bugger:
		
			if (!PlayerPrefs.HasKey ("Disk1")) {
				PlayerPrefs.SetInt ("Disk1", GameSetting.Dish_Bugger_Num);
			} else {
				GameSetting.Dish_Bugger_Num = PlayerPrefs.GetInt ("Disk1");
			}
			for (int i = 0; i < 3; i++) {
				if(i < GameSetting.Dish_Bugger_Num ){
					DishBurger [i].SetActive (true);
				}
				else{
					DishBurger [i].SetActive (false);

				}
			}
			if(GameSetting.Dish_Bugger_Num < 3){
				LoadInfo(idProduct,GameSetting.Dish_Bugger_Num+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
				

					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				DishBurger [4].SetActive (true);
			}
				

			break;
		#endregion

		#region Dish_Hotdog
		// Same cumulative display, stored under the "Disk2" key.
		case Product_Type.Dish_Hotdog:
			
			if (!PlayerPrefs.HasKey ("Disk2")) {
				PlayerPrefs.SetInt ("Disk2", GameSetting.Dish_Hotdog_Num);
			} else {
				GameSetting.Dish_Hotdog_Num = PlayerPrefs.GetInt ("Disk2");
			}
			for (int i = 0; i < 3; i++) {
				if(i < GameSetting.Dish_Hotdog_Num ){
					DishHotdog [i].SetActive (true);
				}
				else{
					DishHotdog [i].SetActive (false);

				}
			}
			if(GameSetting.Dish_Hotdog_Num < 3){
				LoadInfo(idProduct,GameSetting.Dish_Hotdog_Num+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
				

					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				DishHotdog [4].SetActive (true);
			}
				

			break;
		#endregion

		#region Burger
		case Product_Type.Burger:

			if (!PlayerPrefs.HasKey ("BurgerUp")) {
				PlayerPrefs.SetInt ("BurgerUp", GameSetting.BurgerUp);
			} else {
				GameSetting.BurgerUp = PlayerPrefs.GetInt ("BurgerUp");
			}
			for (int i = 0; i < 3; i++) {
				// Unlike the pans, only the element for the current level is shown. BurgerUp = 2
				// activates element 1 alone, and BurgerUp = 0 matches no index, so all three are
				// off.
				if(i == GameSetting.BurgerUp-1 ){
					Bun_BurgerLv [i].SetActive (true);
				}
				else{
					Bun_BurgerLv [i].SetActive (false);

				}
			}
			if(GameSetting.BurgerUp < 3){
				LoadInfo(idProduct,GameSetting.BurgerUp+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{


					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				Bun_BurgerLv [4].SetActive (true);
			}
				

			break;
		#endregion

		#region Hotdog
		case Product_Type.Hotdog:
			
			if (!PlayerPrefs.HasKey ("HotdogUp")) {
				PlayerPrefs.SetInt ("HotdogUp", GameSetting.HotdogUp);
			} else {
				GameSetting.HotdogUp = PlayerPrefs.GetInt ("HotdogUp");
			}
			for (int i = 0; i < 3; i++) {
				// The <= makes this case cumulative like the pans, unlike the other single-element
				// cases. HotdogUp = 2 activates elements 0 and 1.
				if(i <= GameSetting.HotdogUp-1 ){
					Bun_HotdogLv [i].SetActive (true);
				}
				else{
					Bun_HotdogLv [i].SetActive (false);
				}
			}
			if(GameSetting.HotdogUp < 3){
				LoadInfo(idProduct,GameSetting.HotdogUp+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
					

					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				Bun_HotdogLv [4].SetActive (true);
			}
				


			break;
		#endregion

		#region Meat
		case Product_Type.Meat:
			
			if (!PlayerPrefs.HasKey ("MeatUp")) {
				PlayerPrefs.SetInt ("MeatUp", GameSetting.MeatUp);
			} else {
				GameSetting.MeatUp = PlayerPrefs.GetInt ("MeatUp");
			}
			for (int i = 0; i < 3; i++) {
				// The Meat level drives the BurgerLv array, showing the single element at index
				// MeatUp-1.
				if(i == GameSetting.MeatUp-1 ){
					BurgerLv [i].SetActive (true);
				}
				else{
					BurgerLv [i].SetActive (false);
				}
			}
			if(GameSetting.MeatUp < 3){
				LoadInfo(idProduct,GameSetting.MeatUp+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
					

					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				BurgerLv [4].SetActive (true);
			}
				

			break;
		#endregion

		#region Sausage
		case Product_Type.Sausage:
			
			if (!PlayerPrefs.HasKey ("SausageUp")) {
				PlayerPrefs.SetInt ("SausageUp", GameSetting.SausageUp);
			} else {
				GameSetting.SausageUp = PlayerPrefs.GetInt ("SausageUp");
			}
			for (int i = 0; i < 3; i++) {
				// The Sausage level drives the HotdogLv array, showing the single element at index
				// SausageUp-1.
				if(i == GameSetting.SausageUp-1 ){
					HotdogLv [i].SetActive (true);
				}
				else{
					HotdogLv [i].SetActive (false);
				}
			}
			if(GameSetting.SausageUp < 3){
				LoadInfo(idProduct,GameSetting.SausageUp+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
					

					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				HotdogLv [4].SetActive (true);
			}
			break;
		#endregion

		#region Tomato
		case Product_Type.Tomato:

			if (!PlayerPrefs.HasKey ("TomatoUp")) {
				PlayerPrefs.SetInt ("TomatoUp", GameSetting.TomatoUp);
			} else {
				GameSetting.TomatoUp = PlayerPrefs.GetInt ("TomatoUp");
			}
			for (int i = 0; i < 3; i++) {
				// Single-element display: TomatoUp = 3 shows only element 2, then element 4 is
				// added by the max-level branch.
				if(i == GameSetting.TomatoUp-1 ){
					TomatoLv [i].SetActive (true);
				}
				else{
					TomatoLv [i].SetActive (false);
				}
			}
			if(GameSetting.TomatoUp < 3){
				LoadInfo(idProduct,GameSetting.TomatoUp+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
					

					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				TomatoLv [4].SetActive (true);
			}
			break;
		#endregion

		#region Chetkup
		case Product_Type.Chetkup:
			
			if (!PlayerPrefs.HasKey ("ChetkupUp")) {
				PlayerPrefs.SetInt ("ChetkupUp", GameSetting.ChetkupUp);
			} else {
				GameSetting.ChetkupUp = PlayerPrefs.GetInt ("ChetkupUp");
			}
			for (int i = 0; i < 3; i++) {
				// The PlayerPrefs key "ChetkupUp" and the array ChetckupLv are spelled
				// differently, and both are used exactly as written.
				if(i == GameSetting.ChetkupUp-1 ){
					ChetckupLv [i].SetActive (true);
				}
				else{
					ChetckupLv [i].SetActive (false);
				}
			}
			if(GameSetting.ChetkupUp < 3){
				LoadInfo(idProduct,GameSetting.ChetkupUp+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
					


					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				ChetckupLv [4].SetActive (true);
			}
			break;
		#endregion

		#region Coke
		case Product_Type.Coke:

			if (!PlayerPrefs.HasKey ("CokeUp")) {
				PlayerPrefs.SetInt ("CokeUp", GameSetting.CokeUp);
			} else {
				GameSetting.CokeUp = PlayerPrefs.GetInt ("CokeUp");
			}
			for (int i = 0; i < 3; i++) {
				if(i == GameSetting.CokeUp-1 ){
					CokeLv [i].SetActive (true);
				}
				else{
					CokeLv [i].SetActive (false);
				}
			}
			if(GameSetting.CokeUp < 3){
				LoadInfo(idProduct,GameSetting.CokeUp+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
					

					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				CokeLv [4].SetActive (true);
			}
			break;
		#endregion

		#region Soda
		case Product_Type.Soda:
			
			if (!PlayerPrefs.HasKey ("SodaUp")) {
				PlayerPrefs.SetInt ("SodaUp", GameSetting.SodaUp);
			} else {
				GameSetting.SodaUp = PlayerPrefs.GetInt ("SodaUp");
			}
			for (int i = 0; i < 3; i++) {
				if(i == GameSetting.SodaUp-1 ){
					SodaLv [i].SetActive (true);
				}
				else{
					SodaLv [i].SetActive (false);
				}
			}
			if(GameSetting.SodaUp < 3){
				LoadInfo(idProduct,GameSetting.SodaUp+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
					

					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				SodaLv [4].SetActive (true); 
			}
				
			break;
		#endregion

		#region Chesse
		case Product_Type.Chesse:
			
			// The enum member is Chesse, but the PlayerPrefs key and the GameSetting field are
			// spelled CheeseUp.
			if (!PlayerPrefs.HasKey ("CheeseUp")) {
				PlayerPrefs.SetInt ("CheeseUp", GameSetting.CheeseUp);
			} else {
				GameSetting.CheeseUp = PlayerPrefs.GetInt ("CheeseUp");
			}
			for (int i = 0; i < 3; i++) {
				if(i == GameSetting.CheeseUp-1 ){
					ChesseLv [i].SetActive (true);
				}
				else{
					ChesseLv [i].SetActive (false);
				}
			}
			if(GameSetting.CheeseUp < 3){
				LoadInfo(idProduct,GameSetting.CheeseUp+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
					

					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				ChesseLv [4].SetActive (true);
			}
			break;
		#endregion

		#region Lettuce
		case Product_Type.Lettuce:
			
			if (!PlayerPrefs.HasKey ("LettuceUp")) {
				PlayerPrefs.SetInt ("LettuceUp", GameSetting.LettuceUp);
			} else {
				GameSetting.LettuceUp = PlayerPrefs.GetInt ("LettuceUp");
			}
			for (int i = 0; i < 3; i++) {
				if(i == GameSetting.LettuceUp-1 ){
					LettuceLv [i].SetActive (true);
				}
				else{
					LettuceLv [i].SetActive (false);
				}
			}
			if(GameSetting.LettuceUp < 3){
				LoadInfo(idProduct,GameSetting.LettuceUp+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
					

					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				LettuceLv [4].SetActive (true);
			}
			break;
		#endregion

		#region Potato(Fried)

		// Grouped under the Potato region, but the stored key is "MachineUp" and the display array
		// is PotatoLv.
		case Product_Type.Machine:

			if (!PlayerPrefs.HasKey ("MachineUp")) {
				PlayerPrefs.SetInt ("MachineUp", GameSetting.MachineUp);
			} else {
				GameSetting.MachineUp = PlayerPrefs.GetInt ("MachineUp");
			}
			for (int i = 0; i < 3; i++) {
				if(i == GameSetting.MachineUp-1 ){
					PotatoLv [i].SetActive (true);
				}
				else{
					PotatoLv [i].SetActive (false);
				}
			}
			if(GameSetting.MachineUp < 3){
				LoadInfo(idProduct,GameSetting.MachineUp+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
					

					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				PotatoLv [4].SetActive (true);
			}
			break;
		#endregion

		#region Fried
		case Product_Type.Fried:
			
			if (!PlayerPrefs.HasKey ("FriedUp")) {
				PlayerPrefs.SetInt ("FriedUp", GameSetting.FriedUp);
			} else {
				GameSetting.FriedUp = PlayerPrefs.GetInt ("FriedUp");
			}
			for (int i = 0; i < 3; i++) {
				if(i == GameSetting.FriedUp-1 ){
					FriedLv [i].SetActive (true);
				}
				else{
					FriedLv [i].SetActive (false);
				}
			}
			if(GameSetting.FriedUp < 3){
				LoadInfo(idProduct,GameSetting.FriedUp+1);
				if(priceGem > 0)
				{
					txtPriceCoin.text =price.ToString ();
					txtPriceGem.text =priceGem.ToString ();
					objPriceAll.SetActive (true);
					objPrice.SetActive (false);
				}
				else{
					

					objPriceAll.SetActive (false);
					objPrice.SetActive (true);
				}
			}
			else
			{
				objPriceAll.SetActive (false);
				objPrice.SetActive (false);
				FriedLv [4].SetActive (true);
			}
			break;
		#endregion

		}
	
        
        // levelUnlock comes from the next rank's row, so this gates the next upgrade. For example,
        // levelUnlock = 5 with Num_Levels = 4 locks the item, and Num_Levels = 5 unlocks it. At
        // max level the last loaded value is reused.
        if(GameSetting.Num_Levels >= levelUnlock)
        {
            // Both price backgrounds are re-skinned whichever panel is visible. Each label's
            // parent must carry an Image, or GetComponent returns null and the sprite assignment
            // throws.
            iconLock.SetActive(false);
			(txtPrice.transform.parent.GetComponent<Image>()).sprite = enalbe;
			(txtPriceCoin.transform.parent.GetComponent<Image>()).sprite= enalbe;
        }
        else
        {
			(txtPrice.transform.parent.GetComponent<Image>()).sprite= disable;
			(txtPriceCoin.transform.parent.GetComponent<Image>()).sprite = disable;
			iconLock.SetActive(true);
        }
	}

	/// <summary>
	/// Finds the single upgrade row whose IdProduct and Rank, converted with Convert.ToInt32, equal
	/// id and index. Enumerable.First throws InvalidOperationException when no row matches, so the
	/// table must hold every rank requested, e.g. id 3 with rank 2. It stores the row's prices,
	/// unlock level and name in fields that the click handlers use later.
	/// </summary>
	protected void LoadInfo(int id,int index)
	{
		// The table is scanned linearly on every call, and each comparison converts both columns
		// again.
		var info = CookingDataManager.Data.Upgrade.First( x=>Convert.ToInt32(x.IdProduct) == id && Convert.ToInt32(x.Rank) == index);
		price = Convert.ToInt32 (info.Price);
		priceGem = Convert.ToInt32 (info.PriceGem);
		levelUnlock = Convert.ToInt32 (info.levelUnlock);
	    _nameItem = info.NameItem;

		// The raw Price text is shown as is. OnEnable may later replace it with "Free".
		txtPrice.text = info.Price;
	}

	#region Methods

	#region IPointerDownHandler
	/// <summary>
	/// Ignored while locked or while the sixth child (GetChild(5)) is active, so this object needs
	/// at least six children. Otherwise it pushes the loaded data into the popup and fills the txt
	/// labels for the current type before activating popupInfo last.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
        if (iconLock.activeInHierarchy)
            return;
		// GetChild throws UnityException if fewer than six children exist.
		if (transform.GetChild (5).gameObject.activeInHierarchy) {
			return;
		}
		SoundManager.instance.SoundButtonClick ();
		infoProduct = popupInfo.GetComponent<SetInfoProduct> ();
		// These come from the latest LoadInfo call, so they describe the next rank, not the
		// current one.
		infoProduct._price = price;
		infoProduct._priceGem = priceGem;
		infoProduct.idProductItem = idProduct;
		infoProduct.nameItem.text = _nameItem;

		switch(_type)
		{

		#region Round_Pan
		case Product_Type.Round_Pan:
			infoProduct._typeName = _type;
			// Pan layout: txt1 and txt2 show the plain current and next level numbers, and txt3
			// and txt4 show the Index column of those ranks. At level 0 this needs a rank-0 row,
			// and at level 3 a rank-4 row, or First throws.
			txt1.text = GameSetting.Round_Pan_Num.ToString();
			txt2.text = (GameSetting.Round_Pan_Num+1).ToString();
			ShowInfo (idProduct, GameSetting.Round_Pan_Num,txt3);
			ShowInfo (idProduct, GameSetting.Round_Pan_Num+1,txt4);
			// int.Parse throws FormatException if the next rank's Index text is not an integer.
			infoProduct.setNew = int.Parse (txt4.text);

			break;
		#endregion

		#region Square_Pan
		case Product_Type.Square_Pan:
			infoProduct._typeName = _type;
			txt1.text = GameSetting.Square_Pan_Num.ToString();
			txt2.text = (GameSetting.Square_Pan_Num + 1).ToString();
			ShowInfo (idProduct, GameSetting.Square_Pan_Num,txt3);
			ShowInfo (idProduct, GameSetting.Square_Pan_Num+1,txt4);
			infoProduct.setNew = int.Parse (txt4.text);

			break;
		#endregion

		#region Dish_Bugger
		case Product_Type.Dish_Bugger:
			infoProduct._typeName = _type;
			// The dish cases fill only txt1 and txt2 and never assign setNew, so the popup keeps
			// whatever setNew value it already had.
			ShowInfo (idProduct, GameSetting.Dish_Bugger_Num,txt1);
			ShowInfo (idProduct, GameSetting.Dish_Bugger_Num+1,txt2);
			break;
		#endregion

		#region Dish_Hotdog
		case Product_Type.Dish_Hotdog:
			infoProduct._typeName = _type;
			ShowInfo (idProduct, GameSetting.Dish_Hotdog_Num,txt1);
			ShowInfo (idProduct, GameSetting.Dish_Hotdog_Num+1,txt2);
			break;
		#endregion

		#region Burger
		case Product_Type.Burger:
			infoProduct._typeName = _type;
			// A level of 0 skips the rank-0 lookup and shows "0" instead, so these items need rows
			// only from rank 1 upward. For example, BurgerUp = 0 shows "0" in txt1 and the rank-1
			// Index in txt2.
			if (GameSetting.BurgerUp > 0) {
				ShowInfo (idProduct, GameSetting.BurgerUp,txt1);
			} else {
				txt1.text = "0";
			}
			ShowInfo (idProduct, GameSetting.BurgerUp+1,txt2);
			// setNew receives the next rank's Index value, parsed from the label just written.
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		#endregion

		#region Hotdog
		case Product_Type.Hotdog:
			infoProduct._typeName = _type;
			if (GameSetting.HotdogUp > 0) {
				ShowInfo (idProduct, GameSetting.HotdogUp,txt1);
			} else {
				txt1.text = "0";
			}
			ShowInfo (idProduct, GameSetting.HotdogUp+1,txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		#endregion

		#region Meat
		case Product_Type.Meat:
			infoProduct._typeName = _type;
			if (GameSetting.MeatUp > 0) {
				ShowInfo (idProduct, GameSetting.MeatUp,txt1);
			} else {
				txt1.text = "0";
			}
			ShowInfo (idProduct, GameSetting.MeatUp+1,txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		#endregion

		#region Sausage
		case Product_Type.Sausage:
			infoProduct._typeName = _type;
			if (GameSetting.SausageUp > 0) {
				ShowInfo (idProduct, GameSetting.SausageUp,txt1);
			} else {
				txt1.text = "0";
			}
			ShowInfo (idProduct, GameSetting.SausageUp+1,txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		#endregion

		#region Tomato
		case Product_Type.Tomato:
			infoProduct._typeName = _type;
			if (GameSetting.TomatoUp > 0) {
				ShowInfo (idProduct, GameSetting.TomatoUp,txt1);
			} else {
				txt1.text = "0";
			}
			ShowInfo (idProduct, GameSetting.TomatoUp+1,txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		#endregion

		#region Chetkup
		case Product_Type.Chetkup:
			infoProduct._typeName = _type;
			if (GameSetting.ChetkupUp > 0) {
				ShowInfo (idProduct, GameSetting.ChetkupUp,txt1);
			} else {
				txt1.text = "0";
			}
			ShowInfo (idProduct, GameSetting.ChetkupUp+1,txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		#endregion

		#region Coke
		case Product_Type.Coke:
			infoProduct._typeName = _type;
			// Coke uses the pan layout, not the consumable one: numeric levels go in txt1 and
			// txt2, Index values in txt3 and txt4, and there is no zero-level special case.
			txt1.text = GameSetting.CokeUp.ToString();
			txt2.text = (GameSetting.CokeUp+1).ToString();
			ShowInfo (idProduct, GameSetting.CokeUp,txt3);
			ShowInfo (idProduct, GameSetting.CokeUp+1,txt4);
			infoProduct.setNew = int.Parse (txt4.text);
			break;
		#endregion

		#region Soda
		case Product_Type.Soda:
			infoProduct._typeName = _type;
			if (GameSetting.SodaUp > 0) {
				ShowInfo (idProduct, GameSetting.SodaUp,txt1);
			} else {
				txt1.text = "0";
			}
			ShowInfo (idProduct, GameSetting.SodaUp+1,txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		#endregion

		#region Chesse
		case Product_Type.Chesse:
			infoProduct._typeName = _type;
			if (GameSetting.CheeseUp > 0) {
				ShowInfo (idProduct, GameSetting.CheeseUp,txt1);
			} else {
				txt1.text = "0";
			}
			ShowInfo (idProduct, GameSetting.CheeseUp+1,txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		#endregion

		#region Lettuce
		case Product_Type.Lettuce:
			infoProduct._typeName = _type;
			if (GameSetting.LettuceUp > 0) {
				ShowInfo (idProduct, GameSetting.LettuceUp,txt1);
			} else {
				txt1.text = "0";
			}
			ShowInfo (idProduct, GameSetting.LettuceUp+1,txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		#endregion

		#region Potato(Fried)

		case Product_Type.Machine:
			infoProduct._typeName = _type;
			if (GameSetting.MachineUp > 0) {
				ShowInfo (idProduct, GameSetting.MachineUp,txt1);
			} else {
				txt1.text = "0";
			}
			ShowInfo (idProduct, GameSetting.MachineUp + 1,txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		#endregion

		#region Fried
		case Product_Type.Fried:
			infoProduct._typeName = _type;
			if (GameSetting.FriedUp > 0) {
				ShowInfo (idProduct, GameSetting.FriedUp,txt1);
			} else {
				txt1.text = "0";
			}
			ShowInfo (idProduct, GameSetting.FriedUp + 1,txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		#endregion
		// Unlisted types fall through with only the shared fields set above.
		default:
			break;
		}
		// Set again after the switch so a type that reached the default branch still passes its
		// Product_Type to the popup.
		infoProduct._typeName = _type;
		// Activated only after every field is filled.
		popupInfo.SetActive (true);
	}
	#endregion
	
	/// <summary>
	/// Re-runs OnEnable without disabling the object, re-reading PlayerPrefs and redrawing levels,
	/// prices and the lock. It is meant to be called after a level has changed.
	/// </summary>
	public void updateState()
	{
		OnEnable ();

	}
    /// <summary>
    /// Same guards and popup filling as OnPointerDown, with two differences: popupInfo is activated
    /// before its fields are written, and there is no trailing _typeName assignment, so the default
    /// branch leaves the previous type in place.
    /// </summary>
    public void ClickItem()
    {
        if (iconLock.activeInHierarchy)
            return;
        if(transform.GetChild(5).gameObject.activeInHierarchy)
        {
            return;
        }      
        SoundManager.instance.SoundButtonClick();
        // Here the popup becomes active first and the price, id, name and labels are written
        // afterwards.
        popupInfo.SetActive(true);
        infoProduct = popupInfo.GetComponent<SetInfoProduct>();
        infoProduct._price = price;
        infoProduct._priceGem = priceGem;
        infoProduct.idProductItem = idProduct;
        infoProduct.nameItem.text = _nameItem;

        switch (_type)
        {

		#region Round_Pan
		case Product_Type.Round_Pan:
                infoProduct._typeName = _type;
                txt1.text = GameSetting.Round_Pan_Num.ToString();
                txt2.text = (GameSetting.Round_Pan_Num + 1).ToString();
                ShowInfo(idProduct, GameSetting.Round_Pan_Num, txt3);
                ShowInfo(idProduct, GameSetting.Round_Pan_Num + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);

                break;
			#endregion

		#region Square_Pan
		case Product_Type.Square_Pan:
                infoProduct._typeName = _type;
                txt1.text = GameSetting.Square_Pan_Num.ToString();
                txt2.text = (GameSetting.Square_Pan_Num + 1).ToString();
                ShowInfo(idProduct, GameSetting.Square_Pan_Num, txt3);
                ShowInfo(idProduct, GameSetting.Square_Pan_Num + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);

                break;
			#endregion

		#region Dish_Bugger
		case Product_Type.Dish_Bugger:
                infoProduct._typeName = _type;
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num, txt1);
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num + 1, txt2);
                break;
			#endregion

		#region Dish_Hotdog
		case Product_Type.Dish_Hotdog:
                infoProduct._typeName = _type;
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num, txt1);
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num + 1, txt2);
                break;
			#endregion

		#region Burger
		case Product_Type.Burger:
                infoProduct._typeName = _type;
                if (GameSetting.BurgerUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.BurgerUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.BurgerUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
			#endregion

		#region Hotdog
		case Product_Type.Hotdog:
                infoProduct._typeName = _type;
                if (GameSetting.HotdogUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.HotdogUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.HotdogUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
			#endregion

		#region Meat
		case Product_Type.Meat:
                infoProduct._typeName = _type;
                if (GameSetting.MeatUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.MeatUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.MeatUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
			#endregion

		#region Sausage
		case Product_Type.Sausage:
                infoProduct._typeName = _type;
                if (GameSetting.SausageUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.SausageUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.SausageUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
			#endregion

		#region Tomato
		case Product_Type.Tomato:
                infoProduct._typeName = _type;
                if (GameSetting.TomatoUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.TomatoUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.TomatoUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
			#endregion

		#region Chetkup
		case Product_Type.Chetkup:
                infoProduct._typeName = _type;
                if (GameSetting.ChetkupUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.ChetkupUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.ChetkupUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
			#endregion

		#region Coke
		case Product_Type.Coke:
                infoProduct._typeName = _type;
                txt1.text = GameSetting.CokeUp.ToString();
                txt2.text = (GameSetting.CokeUp + 1).ToString();
                ShowInfo(idProduct, GameSetting.CokeUp, txt3);
                ShowInfo(idProduct, GameSetting.CokeUp + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);
                break;
			#endregion

		#region Soda
		case Product_Type.Soda:
                infoProduct._typeName = _type;
                if (GameSetting.SodaUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.SodaUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.SodaUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
			#endregion

		#region Chesse
		case Product_Type.Chesse:
                infoProduct._typeName = _type;
                if (GameSetting.CheeseUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.CheeseUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.CheeseUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
			#endregion

		#region Lettuce
		case Product_Type.Lettuce:
                infoProduct._typeName = _type;
                if (GameSetting.LettuceUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.LettuceUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.LettuceUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
			#endregion

		#region Potato(Fried)
		case Product_Type.Machine:
                infoProduct._typeName = _type;
                if (GameSetting.MachineUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.MachineUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.MachineUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
			#endregion

		#region Fried
		case Product_Type.Fried:
                infoProduct._typeName = _type;
                if (GameSetting.FriedUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.FriedUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.FriedUp + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
			#endregion
		default:
                break;
        }

    }
	/// <summary>
	/// Uses the same row lookup and failure rule as LoadInfo, but only copies the row's Index text
	/// into the given label and leaves the price and unlock fields untouched.
	/// </summary>
	protected void ShowInfo(int id,int index,Text txt)
	{
		var info = CookingDataManager.Data.Upgrade.First( x=>Convert.ToInt32(x.IdProduct) == id && Convert.ToInt32(x.Rank) == index);
		txt.text = info.Index;


	}
	#endregion
}
