using UnityEngine;
using System.Linq;
using System;
using UniRx;
using System.Collections;
using System.Collections.Generic;
using Debug = _;

namespace DalteRex {
	using System.Collections.Generic.Doodle;

	public partial class UIDispatcher {
		/// <summary>
		/// 建構子
		/// </summary>
		private UIDispatcher (){
			// Only Instance can construct this, on first access. Every intent is handled on the
			// main thread.
			intentSubject = new Subject<Intent>();
			
			intentSubject.ObserveOnMainThread().Subscribe(x => {
				OnIntent(x);
			});

			initUICameras();
			initCameraFor3Ds();
		}
		
		/// <summary>
		/// 初始化UI 攝像機
		/// </summary>
		private void initUICameras(){
			uiCameras.Clear();

			// Pushed 1 to 5, so the first Pop hands out UICamera5. GameObject.Find skips inactive
			// objects, so an inactive camera leaves null in the pool.
			uiCameras.Push(Tuple.Create<string, GameObject>(App.MASK_LAYER_UI_1, GameObject.Find("UICamera1")));
			uiCameras.Push(Tuple.Create<string, GameObject>(App.MASK_LAYER_UI_2, GameObject.Find("UICamera2")));
			uiCameras.Push(Tuple.Create<string, GameObject>(App.MASK_LAYER_UI_3, GameObject.Find("UICamera3")));
			uiCameras.Push(Tuple.Create<string, GameObject>(App.MASK_LAYER_UI_4, GameObject.Find("UICamera4")));
			uiCameras.Push(Tuple.Create<string, GameObject>(App.MASK_LAYER_UI_5, GameObject.Find("UICamera5")));
		}
	
		
		//初始化3D 攝像機
		private void initCameraFor3Ds(){
			cameraFor3ds.Clear();

			cameraFor3ds.Push(Tuple.Create<string, GameObject>(App.MASK_LAYER_3D_1, GameObject.Find("CameraFor3D1")));
			cameraFor3ds.Push(Tuple.Create<string, GameObject>(App.MASK_LAYER_3D_2, GameObject.Find("CameraFor3D2")));
			cameraFor3ds.Push(Tuple.Create<string, GameObject>(App.MASK_LAYER_3D_3, GameObject.Find("CameraFor3D3")));
			cameraFor3ds.Push(Tuple.Create<string, GameObject>(App.MASK_LAYER_3D_4, GameObject.Find("CameraFor3D4")));
			cameraFor3ds.Push(Tuple.Create<string, GameObject>(App.MASK_LAYER_3D_5, GameObject.Find("CameraFor3D5")));
		}
	
		/// <summary>
		/// 創建UI
		/// </summary>
		/// <param name="name">Name.</param>
		private void createUIGameObject(string name){
			// Throws KeyNotFoundException unless the name is in the scene panel references and was
			// registered first.
			GameObject go = uiExists[name];
			BaseUIHolder uiHolder = uiHolders[name];
			
			// 指定GameObject
			uiHolder.gameObject = go;
			
			// 指定 Uri
			uiHolder.Uri = name;
			
			// Data Bindg
			DataBinder.Bind(uiHolder);
			
			// Callback OnCreate;
			uiHolder.OnCreate();
			
			// 列入創建清單
			uiCreates.Add(name);
		}
			
		/// <summary>
		/// Gets the UI holder.
		/// </summary>
		/// <returns>The UI holder.</returns>
		/// <param name="uri">URI.</param>
		public BaseUIHolder GetUIHolder(string uri){
			return uiHolders[uri];
		}
	
		/// <summary>
		/// Gets the mask.
		/// </summary>
		/// <returns>The mask.</returns>
		/// <param name="uri">URI.</param>
		public GameObject GetMask(string uri){
			if(openMasks.ContainsKey(uri)){
				return openMasks[uri];
			}
			return null;
		}
	
		/// <summary>
		/// Register the specified name.
		/// </summary>
		/// <param name="name">Name.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public void Register<T>(string name) where T : BaseUIHolder{
			// A repeated name keeps the first holder, and OnRegister runs only once.
			if(uiHolders.ContainsKey(name)){
				return;
			}
			
			// T needs a public parameterless constructor.
			T uiHolder = (T)Activator.CreateInstance(typeof(T));
			// Callback OnRegister
			uiHolder.OnRegister();
			
			// 列入登錄清單
			uiHolders.Add(name, uiHolder);
		}
			
		/// <summary>
		/// Creates the mask.
		/// </summary>
		/// <returns>The mask.</returns>
		private GameObject createMask(){
			
			GameObject go = GameObjectPool.Instance.Pop(App.Black_Mask_Item);
			go.UIPanel ().enabled = true;
			
			// Assigning parent keeps the world transform, so position and scale are reset under
			// UIRoot2D afterwards.
			go.transform.parent = GameObject.Find("UIRoot2D").transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = new Vector3(1,1,1);
			
			return go;
		}
	
		/// <summary>
		/// Recyclings the UI cameras.
		/// </summary>
		/// <param name="uri">URI.</param>
		private void recyclingUICameras(string uri){
			
			Tuple<string, GameObject> cameraUI = uiHolders[uri].uiCamera;
			Tuple<string, GameObject> camera3d = uiHolders[uri].cameraFor3d;
			
			if(cameraUI != null){
				// 將該面版的Layer設為預設
				NGUITools.SetLayer(uiHolders[uri].gameObject, LayerMask.NameToLayer(App.MASK_LAYER_UI_DEFAULT));
				
				// 回收Camera
				uiCameras.Push(cameraUI);
				
				// 关闭MASK
				cameraUI.Item2.camera.enabled = false;
				cameraUI.Item2.GetComponent<UICamera>().enabled = false;
			}

			if(camera3d != null){
				// 回收Camera
				cameraFor3ds.Push(camera3d);

				// 关闭MASK
				camera3d.Item2.camera.enabled = false;
			}
		}
			
		
		/// <summary>
		/// 當前「UIHolder」是否是否已經有現行資訊，沒有的話就直接秀出
		/// </summary>
		private void handleUri(Intent intent){
			// currentUri already holds the intent's uri at this point.
			if(!stack.Contains(currentUri)){
				handleNotContainUri(intent);
			} else {
				handleContainUri(intent);
			}
		}
	
		// 當前Uri
		private string currentUri;
	
		// 上一個Uri
		private string prevUri;
	
		// Uri 插件
		private Dictionary<string, BaseUIHolder> uiHolders = new Dictionary<string, BaseUIHolder>();
	
		// Unity 參照
		private Dictionary<string, GameObject> uiExists;
	
		// 面板 Mask
		private Dictionary<string, GameObject> openMasks = new Dictionary<string, GameObject>();
	
		//Uri 在螢幕上的堆疊
		private Stack<string> stack = new Stack<string>();
	
		// 創建的面板
		private List<string> uiCreates = new List<string>();	
	
		// UICamera 的堆疊
		private Stack<Tuple<string, GameObject>> uiCameras = new Stack<Tuple<string, GameObject>>();
	
		// CameraFor3D 的堆疊
		private Stack<Tuple<string, GameObject>> cameraFor3ds = new Stack<Tuple<string, GameObject>>();
	
		// 完整的呼叫紀錄
		private Stack<string> callRecords = new Stack<string>();
		
		#region 清除UICamera 達成不渲染的目的
		/// <summary>
		/// 關閉攝影機
		/// </summary>
		public void DisableCameras(){
			// Only cameras still in the pools are disabled. Cameras assigned to panels keep
			// rendering.
			uiCameras.Select(e => {
				return e.Item2;
			}).ToList().ForEach(e => {
				e.camera.enabled = false;
				e.GetComponent<UICamera>().enabled = false;
			});
			
			cameraFor3ds.Select(e => {
				return e.Item2;
			}).ToList().ForEach(e => {
				e.camera.enabled = false;
			});
		}
		#endregion
		
		#region No.1 OnIntent
		/// <summary>
		/// 「OnIntent」個人的責任是判斷是否需要切換場景，如果不需要就是把下一個UI 叫出來而已。
		/// </summary>
		/// <param name="intent">Intent.</param>
		public void OnIntent(Intent intent){
			// 調試訊息
			Debug.Log("####################################### OnIntent:" + intent);
			Debug.Log("###### StackTrace:" + (new System.Diagnostics.StackTrace()));

            // 防呆機制
			if(!intent.IsChangeScene && intent.Uri.Equals(currentUri)){
				return;
			}
			
			// 防呆機制
			if(!intent.IsChangeScene && IsBeingProcessed){
				return;
			}
			
			// 設置其值為忙碌
			isBeingProcessed = true;
			
			// 設置自身的意圖指標
			cIntent = intent;
				
			// 判斷是否需要重新刷新Unity References
			if(uiExists == null || intent.IsChangeScene){

				// 從Unity 中找到必須的參照，全部關閉
				uiExists = GetAllPanels();

				// 清除堆疊與失活其他的UI
				inaciveAllPanels();
				stack.Clear();
				callRecords.Clear();
				
				// 清除創建歷史
				uiCreates.Clear();
				openMasks.Clear();

                // 初始化UI 攝像機
                initUICameras();
				initCameraFor3Ds();
				
				// 清除掉其他未關閉的MASK 和 CAMERA
				DisableCameras();

				
			}
			
			// 如果尚未被創建那就進行創建的動作
			if(!uiCreates.Contains(cIntent.Uri)){
				// Each panel is created once until a scene change clears uiCreates.
				createUIGameObject(cIntent.Uri);
			}
			
			// 設置目前的Uri為目前的意圖
			currentUri = cIntent.Uri;
			
			// 韓式化意圖
			handleUri(cIntent);
			
			// display訊息
			Debug.Log("#############show@Count:" +stack.ToList().Count);
			
			stack.ToList().ForEach(e => {
				Debug.Log("show@:"+stack.ToList().IndexOf(e) + ":" + e+":depth:"+GetUIHolder(e).gameObject.UIPanel().depth);
			});
			
			Debug.Log("#############callRecords@Count:" + callRecords.ToList().Count);
			
			callRecords.ToList().ForEach(e => {
				Debug.Log("callRecords@:"+callRecords.ToList().IndexOf(e) + ":" + e+":depth:"+GetUIHolder(e).gameObject.UIPanel().depth);
			});
			
			
			Debug.Log("#######################################OnIntent Finish");
			
		}
	
	
		/// <summary>
		/// Gets all panels.
		/// </summary>
		/// <returns>The all panels.</returns>
		private Dictionary<string, GameObject> GetAllPanels() {
			var uiRefs = GameObject.Find("UIRefs");
			var doNotDestroyUIRefs = GameObject.Find("DontDestroyUIRefs");

			// Panel names must be unique across both reference sets, or ToDictionary throws.
			// DontDestroyUIRefs must always exist.
			if(uiRefs){
				return uiRefs.GetComponent<UIRefs>().Refs.ToList().
					Concat(doNotDestroyUIRefs.GetComponent<UIRefs>().Refs.ToList()).
						ToDictionary(e => e.name, e => e);
			} else {
				return doNotDestroyUIRefs.GetComponent<UIRefs>().Refs.ToDictionary(e => e.name, e => e);
			}
		}
	
		/// <summary>
		/// Inacives all panels.
		/// </summary>
		private void inaciveAllPanels(){
			uiExists.Values.ToList().ForEach(e => e.Hide());
		}
	


		/// <summary>
		/// 設置所有的Uri in Statck 其可作用性，
		/// <para> false 全失活 true 全活化 </para>
		/// </summary>
		/// <param name="enabled">If set to <c>true</c> enabled.</param>
		public void EnableUIHoldersInStack(bool enabled){
		    for(int i=0; i < stack.Count; i++){
				BaseUIHolder uiHolder = uiHolders[stack.ToArray()[i]];
				if(uiHolder.gameObject != null){
 				    uiHolder.Enable(enabled);
				}
			}
		}

		/// <summary>
		/// Enables the UI holders in stack: only the top one when it has a mask, otherwise all.
		/// </summary>
		public void EnableUIHoldersInStackByMask(){
			// Peek throws InvalidOperationException on an empty stack. A masked top panel is the
			// only one enabled; otherwise every stacked panel is enabled.
			if(openMasks.ContainsKey(stack.Peek())){
				for(int i=0; i < stack.Count; i++){
					string uri = stack.ToArray()[i];
					bool enabled = false;
					
					BaseUIHolder uiHolder = uiHolders[uri];
					
					// 如果是棧上面的那個
					if(uri == stack.Peek()){
						enabled = true;
					} 

					if(uiHolder.gameObject != null){
						uiHolder.Enable(enabled);
					}			
				}
			} else {
				for(int i=0; i < stack.Count; i++){
					BaseUIHolder uiHolder = uiHolders[stack.ToArray()[i]];
					if(uiHolder.gameObject != null){
						uiHolder.Enable(true);
					}			
				}
			}
		}
	
		
		/// <summary>
		/// 移除restoreElement 在棧上面的物件
		/// </summary>
		/// <param name="element">泛型</param>
		private string removeStack(string element){
			// Pops down to element, then pushes the others back in their old order. Removing B
			// from A, B, C (top first) leaves A, C. A missing element empties the stack and then
			// Pop throws.
			string top = stack.Pop();
			
			if(top.Equals(element)){
				return top;
			}
			
			else {
				string removed = removeStack(element);
				stack.Push(top);
				return removed;
			}
		}
		#endregion
	
		#region 取得屬性
		/// <summary>
		/// 目前意圖
		/// </summary>
		private Intent cIntent;

		/// <summary>
		/// 讓外人來訪問
		/// </summary>
		/// <value>The intent subject.</value>
		public Subject<Intent> IntentSubject { 
			get { 
				return intentSubject;
			}
		}

		/// <summary>
		/// 目前正在忙碌
		/// </summary>
		/// <value><c>true</c> if this instance is being processed; otherwise, <c>false</c>.</value>
		public bool IsBeingProcessed {
			get {
				return isBeingProcessed;
			}
		}

		/// <summary>
		/// 「UIDispatcher」意圖信息
		/// </summary>
		private Subject<Intent> intentSubject;

		/// <summary>
		/// 字段 instance
		/// </summary>
		private static UIDispatcher instance = null;

		/// <summary>
		/// 屬性
		/// </summary>
		/// <value>The instance.</value>
		public static UIDispatcher Instance {
			get { 
				return instance ?? (instance = new UIDispatcher()); 
			}
		}

		/// <summary>
		/// 目前正在忙碌
		/// </summary>
		private bool isBeingProcessed = false;

		/// <summary>
		/// 取得當前的URI
		/// </summary>
		/// <value>The current URI.</value>
		public string CurrentUri {
			get {
				return currentUri;
			}
		}
	
		/// <summary>
		/// 獲取先前的URI
		/// </summary>
		/// <value>The previous URI.</value>
		public string PrevUri {
			get {
				return prevUri;
			}
		}

		public string GetUriInShowableStack(int i){
			// Index 0 is the top. An index past the end returns currentUri; a negative index
			// throws IndexOutOfRangeException.
			if( i > (stack.Count-1)){
				return currentUri;
			}
			return stack.ToArray()[i];
		}
        public string GetUriInCallRecords(int i){
            if( i > (callRecords.Count-1)){
                return currentUri;
            }
		    return callRecords.ToArray()[i];
		}
		#endregion
	}
}
