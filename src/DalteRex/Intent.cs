/*
 * Describes one UI navigation request: a target URI, a bag of keyed parameters, and flags for
 * closing, masking, tweening, disabling and recording. Callers build it with Create or a
 * constructor, chain the flag setters and PutData calls (each returns the same instance), then
 * call Go. Go pushes the intent into UIDispatcher's IntentSubject, whose main-thread subscriber
 * runs OnIntent and reads the flags back through the read-only properties. Back builds a plain
 * intent from the dispatcher's call records instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using Debug = _;


namespace DalteRex{
	public class Intent {
		// 路徑
		private string uri;
		
		// 參數資料
		private Dictionary<string, object> data = new Dictionary<string, object>();

		// 是否換場景
		private bool isChangeScene = false;

		// 是否將當前的UI 關掉
	    private bool isCloseCurrent = false;

		// 是否將Mask 打開
		private bool isOpenMask = false;

		// 是否UI 反向動畫
		private bool isReverseTween = false;

		// 是否不需要動畫
		private bool isNoTween = false;

		// 是否不需要延遲
		private bool isNoDelay = false;

		// 是否關閉全部的UI
		private bool isCloseAll = false;

		// 是否全面失活全部的UI
		private bool isDisableAll = false;

        // 是否是Dialog 的UI 動畫
        private bool isDialogTween = false;

		// 是否紀錄在呼叫紀錄
		private bool isNoRecord = false;

        // 關閉當前數量
        private int closeCurrentNum = 1;

		// 切換場景的借口
		private AsyncOperation asyncOperation;

        public bool IsChangeScene {
			get {
				return isChangeScene;
			}
		}

	    public bool IsCloseCurrent {
			get {
				return  isCloseCurrent;
			}
	    }

		public bool IsOpenMask {
			get {
				return isOpenMask;
			}
		}

		public string Uri {
			get {
				return uri;
			}
		}

		public bool IsReverseTween {
			get {
				return isReverseTween;
			}
		}

		public bool IsNoTween {
			get {
				return isNoTween;
			}
		}

		public bool IsNoDelay {
			get {
				return isNoDelay;
			}
		}

		public bool IsCloseAll {
			get {
				return isCloseAll;
			}
		}

		public bool IsDisableAll {
			get {
				return isDisableAll;
			}
		}

        public bool IsDialogTween {
            get {
                return isDialogTween;
            }
        }

        public bool IsNoRecord {
			get {
				return isNoRecord;
			}
		}

		public int CloseCurrentNum {
			get {
				return closeCurrentNum;
			}
		}
		

		private bool isDisableAllIncludeCurrent = false;
		public bool IsDisableAllIncludeCurrent {
			get {
				return isDisableAllIncludeCurrent;
			}
		}
		

		public Intent(string uri){
			this.uri = uri;
		}

		public Intent(string uri, string key, object value){
			this.uri =  uri;
			PutData(key, value);
		}

		/// <summary>
		/// Uses Dictionary.Add, so a repeated key or a null key throws instead of overwriting the
		/// earlier value.
		/// </summary>
		public Intent PutData(string key, object value){
			data.Add(key, value);
			return this;
		}

		public Intent PutData(Dictionary<string, object> d){
			if(d == null){
				return this;
			}

			// Copies entries one by one through the single-pair overload, so a key already present
			// throws partway through and leaves the earlier entries of d added.
			foreach(var item in d){
				PutData(item.Key, item.Value);
			}
			return this;
		}

	    public Intent CloseCurrent(int num = 1){
	        isCloseCurrent = true;
			// Stored without a range check; calling again replaces the earlier count.
			closeCurrentNum = num;
			return this;
	    }

		public Intent CloseAll(){
			isCloseAll = true;
			return this;
		}

		public Intent OpenMask(){
			isOpenMask = true;
			return this;
		}

		public Intent ReverseTween(){
			isReverseTween = true;
			return this;
		}

		public Intent NoTween(){
			isNoTween = true;
			return this;
		}

		public Intent NoDelay(){
			isNoDelay = true;
			return this;
		}

		public Intent DisableAll(bool includeCurrent = false){
			isDisableAll = true;
			// Each call overwrites this flag, so DisableAll() after DisableAll(true) resets it to
			// false.
			isDisableAllIncludeCurrent = includeCurrent;
			return this;
		}

        public Intent DialogTween(){
            isDialogTween = true;
            return this;
        }

		public Intent NoRecord(){
			isNoRecord = true;
			return this;
		}

		public Intent ChangeScene(AsyncOperation asyncOperation){
			isChangeScene = true;
			// Go waits on this operation whenever the scene flag is on, so the two are always set
			// together here.
			this.asyncOperation = asyncOperation;
			return this;
		}
		

		public object GetData(string key, object defaultValue = null) {
			object d;
			
			// Returns defaultValue only when the key is absent; a stored null comes back as null,
			// not as the default.
			if(data.TryGetValue (key, out d)){
				return d;
			}
			
			return defaultValue;
		}
		
		public Dictionary<string, object> GetData() {
			// Returns the intent's own dictionary, not a copy, so changes made through it are seen
			// by the dispatcher and by later GetData calls.
			return data;
		}
		
		public void Go(){
			// A low app level forces NoTween on this intent before dispatch, even if the caller
			// never asked for it.
			if(!CheckLevel.IsAppLevelHigh()){
				NoTween();
			}

			// A scene change goes out once the level is loaded, with the new scene's SceneInit.
			if(isChangeScene){
				asyncOperation.ToObservable().Subscribe(p => {}, () => {
					callbackSceneInit();
					UIDispatcher.Instance.IntentSubject.OnNext(this);
				});
				return;
			}

			// The dispatcher drops the intent if its URI equals the current one or another intent
			// is still being processed, unless it changes scene.
			UIDispatcher.Instance.IntentSubject.OnNext(this);
		}

		public static void Back(int i=1, bool reverse = false){
		    Debug.Log("@@@@@@Back:"+i);
            Debug.Log("@@@@@@Back:UIDispatcher.Instance.GetUriInCallRecords(i)"+UIDispatcher.Instance.GetUriInShowableStack(i));
            // Stack.ToArray lists the most recent record first, so with A on top and B below,
            // Back(1) targets B; an index past the end yields the current URI, which OnIntent
            // ignores.
            Intent intent = new Intent(UIDispatcher.Instance.GetUriInCallRecords(i));
            
            // Written to the field directly because the fluent ReverseTween() can only turn the
            // flag on.
            intent.isReverseTween = reverse;
            
            intent.Go();
		}
		
		public static Intent Create(string uri){
		    return new Intent (uri);
		}

		private void callbackSceneInit(){
			new GameObject("_SceneInit").AddComponent<SceneInit>();
		}

		public override string ToString ()
		{
			return string.Format ("[Intent: uri={0}, isChangeScene={1}, isCloseCurrent={2}, closeCurrentNum={3}, isOpenMask={4}, isReverseTween={5}, isNoTween={6}, isNoDelay={7}, isCloseAll={8}, isDisableAll={9}, isDialogTween={10}, isNoRecord={11}]", uri, isChangeScene, isCloseCurrent, closeCurrentNum, isOpenMask, isReverseTween, isNoTween, isNoDelay, isCloseAll, isDisableAll, isDialogTween, isNoRecord);
		}
		
	}
}
