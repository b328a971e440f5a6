using UnityEngine;
using System.Linq;
using Debug = _;

namespace DalteRex {
	using System.Collections.Generic.Doodle;

	/// <summary>
	/// The other half of UIDispatcher: opening, covering, resuming and closing panels, and the
	/// busy flag, which is released once the open tween and every close tween of the intent end.
	/// </summary>
	public partial class UIDispatcher {
		// 尚未結束的關閉動畫數量
		private int pendingCloseTweens = 0;

		// 打開動畫是否結束
		private bool openFinished = true;

		/// <summary>
		/// The uri is not on screen: close what the intent asks, cover the rest, then open it.
		/// </summary>
		private void handleNotContainUri(Intent intent){
			string uri = intent.Uri;
			BaseUIHolder uiHolder = uiHolders[uri];
			pendingCloseTweens = 0;
			openFinished = false;

			if(stack.Count > 0){
				prevUri = stack.Peek();
			}

			EnableUIHoldersInStack(false);

			int closeCount = 0;
			if(intent.IsCloseAll){
				closeCount = stack.Count;
			} else if(intent.IsCloseCurrent){
				closeCount = Mathf.Clamp(intent.CloseCurrentNum, 0, stack.Count);
			}
			for(int i = 0; i < closeCount; i++){
				closePanel(stack.Pop(), intent);
			}
			if(closeCount == 0 && stack.Count > 0){
				uiHolders[stack.Peek()].OnPause();
			}

			stack.Push(uri);
			record(uri, intent);

			// 分配攝像機; its input (UICamera) comes on once the panel has finished opening
			uiHolder.uiCamera = uiCameras.Count > 0 ? uiCameras.Pop() : null;
			uiHolder.cameraFor3d = cameraFor3ds.Count > 0 ? cameraFor3ds.Pop() : null;
			if(uiHolder.uiCamera != null){
				NGUITools.SetLayer(uiHolder.gameObject, LayerMask.NameToLayer(uiHolder.uiCamera.Item1));
				uiHolder.uiCamera.Item2.camera.enabled = true;
			}
			if(uiHolder.cameraFor3d != null){
				uiHolder.cameraFor3d.Item2.camera.enabled = true;
			}

			// 遮罩在對話框的下一層
			if(intent.IsOpenMask){
				GameObject mask = createMask();
				NGUITools.SetLayer(mask, uiHolder.gameObject.layer);
				mask.UIPanel().depth = uiHolder.gameObject.UIPanel().depth - 1;
				if(intent.IsNoTween){
					mask.UIPanel().alpha = 1;
				}
				openMasks[uri] = mask;
			}

			uiHolder.gameObject.Show();
			uiHolder.OnOpen(intent);

			UIBasePlay play = playOf(uri);
			if(play == null){
				EnableUIHoldersInStackByMask();
				OnPlayForwardFinished(uri);
			} else {
				play.IsDialog = intent.IsDialogTween;
				play.Reverse = intent.IsReverseTween;
				play.PlayForward(intent.IsNoTween);
			}
		}

		/// <summary>
		/// The uri is on the stack: close everything above it and resume it.
		/// </summary>
		private void handleContainUri(Intent intent){
			string uri = intent.Uri;
			pendingCloseTweens = 0;
			openFinished = true;
			prevUri = stack.Peek();

			EnableUIHoldersInStack(false);

			while(stack.Peek() != uri){
				closePanel(stack.Pop(), intent);
			}

			record(uri, intent);

			uiHolders[uri].OnResume();

			if(pendingCloseTweens <= 0){
				EnableUIHoldersInStackByMask();
				applyDisableAll(intent);
				tryRelease();
			}
		}

		/// <summary>
		/// 回到紀錄中的位置，連續返回才能一路往回走: a screen opened again takes its earlier place in
		/// the records.
		/// </summary>
		private void record(string uri, Intent intent){
			if(callRecords.Contains(uri)){
				while(callRecords.Peek() != uri){
					callRecords.Pop();
				}
			} else if(!intent.IsNoRecord){
				callRecords.Push(uri);
			}
		}

		private void closePanel(string uri, Intent intent){
			uiHolders[uri].OnClose();
			UIBasePlay play = playOf(uri);
			if(intent.IsNoTween || play == null){
				finishClose(uri);
			} else {
				pendingCloseTweens++;
				play.Reverse = intent.IsReverseTween;
				play.PlayReverse(false);
			}
		}

		/// <summary>
		/// After the close tween: hide the panel, give back its cameras and mask.
		/// </summary>
		private void finishClose(string uri){
			BaseUIHolder uiHolder = uiHolders[uri];
			uiHolder.gameObject.Hide();
			recyclingUICameras(uri);
			uiHolder.uiCamera = null;
			uiHolder.cameraFor3d = null;
			GameObject mask;
			if(openMasks.TryGetValue(uri, out mask)){
				GameObjectPool.Instance.Push(App.Black_Mask_Item, mask);
				openMasks.Remove(uri);
			}
			uiHolder.OnCloseTweenFinish();
		}

		public void OnPlayForwardFinished(string uri){
			Debug.Log("OnPlayForwardFinished:" + uri);
			uiHolders[uri].OnOpenTweenFinish();
			applyDisableAll(cIntent);
			openFinished = true;
			tryRelease();
		}

		public void OnPlayReverseFinished(string uri){
			Debug.Log("OnPlayReverseFinished:" + uri);
			finishClose(uri);
			pendingCloseTweens--;
			if(openFinished && pendingCloseTweens <= 0 && stack.Count > 0){
				EnableUIHoldersInStackByMask();
				applyDisableAll(cIntent);
			} else if(!openFinished){
				// UIBasePlay's reverse callback turned the stack's input on; it waits for the open
				EnableUIHoldersInStack(false);
			}
			tryRelease();
		}

		private UIBasePlay playOf(string uri){
			UIBasePlay play = uiHolders[uri].gameObject.GetComponent<UIBasePlay>();
			if(play != null){
				play.SetUri(uri);
			}
			return play;
		}

		/// <summary>
		/// DisableAll leaves the new top and the screen it covers enabled; includeCurrent disables
		/// the covered one too.
		/// </summary>
		private void applyDisableAll(Intent intent){
			if(!intent.IsDisableAll){
				return;
			}
			string top = stack.Peek();
			stack.Where(e => e != top && (e != prevUri || intent.IsDisableAllIncludeCurrent)).ToList()
				.ForEach(e => uiHolders[e].Enable(false));
		}

		private void tryRelease(){
			if(openFinished && pendingCloseTweens <= 0){
				isBeingProcessed = false;
			}
		}
	}
}
