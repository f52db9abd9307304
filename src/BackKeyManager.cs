/*
 * Keeps one list of open UI popups, sorted by a depth key, so that releasing Escape acts on the
 * top one. Init creates the single shared instance, and the instance methods work on that static
 * instance and its list, not on this. AddToStack records each GameObject once, with depth as its
 * distance from a reference camera or, without one, the next list position. CheckBackKey, polled
 * by a caller, routes the press to the scene's handler. That handler runs a scene-level action
 * when the list is empty, or otherwise the method chosen by the top popup's recorded type name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 사용되는 UI창의 대상이 되는 게임오브젝트 1과 
/// Android에서 back key(Escape)가 눌렸을때 처리해줘야하는
/// 행동 1을 stack형태로 저장할 수 있는 매니저 클래스
/// 
/// UI 창이 띄워질때 AddToStack을 호출하고,
/// back key 입력 처리시에는 Input.GetKeyUp(KeyCode.Escape)으로 하여
/// back key 입력을 감지하고, ProcessPopups를 호출하여 종류별로 처리한다.
/// </summary>
public class BackKeyManager
{
    /// <summary>
    /// One list entry: the popup object, the runtime type name of its UIDialog component that
    /// ProcessPopups uses to choose the call, and the sort key.
    /// </summary>
    public class PopupStruct
    {
        public GameObject _obj; // 팝업의 GameObject
        public string _type; // 팝업별로 Back key를 눌렀을 때 호출될 함수가 다른데 리플렉션이 지원안됨ㅡㅡ 그래서 만듬..
        /// <summary>
        /// The list is kept ascending by _depth, so the entry with the largest value sits last and
        /// is treated as the top.
        /// </summary>
        public float _depth; // 팝업스택의 정렬을 하기위한 정렬키

        public PopupStruct(GameObject go, string pType, float depth) { _obj = go; _type = pType; _depth = depth; }
    };
    /// <summary>
    /// Set once by Init. Instance returns null until then, and every other member dereferences it.
    /// </summary>
    private static BackKeyManager _instance;

    /// <summary>
    /// Home(Esc) 버튼이 눌렸을 경우
    /// 어를 체크해주는 스택
    /// </summary>
    private List<PopupStruct> _stack;
    /// <summary>
    /// Optional reference point for depth. While it is null, CalcDistBetween returns -1 and depths
    /// fall back to list positions.
    /// </summary>
    private GameObject UIRefCam;

    /// <summary>
    /// Only the first call builds the instance; later calls keep the existing list and camera.
    /// </summary>
    public static void Init()
    {
        if (_instance == null)
        {
            _instance = new BackKeyManager();
            _instance._stack = new List<PopupStruct>();
            _instance.UIRefCam = null;
        }
	}

    public static BackKeyManager Instance
    {
        get { return _instance; }
    }

    #region [--- public functions ---]
    /// <summary>
    /// A GameObject already in the list is ignored, so showing the same popup twice leaves one
    /// entry at its first depth.
    /// </summary>
    public void AddToStack(GameObject obj)
    {
        if (!_instance.Find(obj)) _instance.AddToStackImpl(obj);
    }

    /// <summary>
    /// Returns the top entry without removing it, or null when the list is empty. Entries leave the
    /// list only through RemoveFromStack or PopAllFromStack.
    /// </summary>
    public PopupStruct PopFromStack()
    {
        return _instance.PopFromStackImpl();
    }

    /// <summary>
    /// Linear scan over all entries, comparing with the UnityEngine.Object equality operator.
    /// </summary>
    bool Find(GameObject objFind)
    {
        foreach (var item in _instance._stack)
        {
            if (item._obj == objFind)
                return true;
        }
        return false;
    }

    public void RemoveFromStack(GameObject obj)
    {
        _instance.RemoveImpl(obj);
    }

	/// <summary>
	/// Menu scene handler. With no popups open, the press goes to ShellManager; otherwise a back
	/// sound plays and the top popup's method runs.
	/// </summary>
	public void BackClickInMenu()
    {
        if (_instance._stack.Count == 0)
        {
            ShellManager.instance.BackPressed();
        }
        else
        {
            MonoInstance<AudioManager>.instance.PlaySound(SoundIds.ButtonBack);
            _instance.ProcessPopups();
        }
    }

    /// <summary>
    /// Gameplay scene handler. With no popups open, it opens the pause screen; otherwise the top
    /// popup is handled only if UIPlaying.ProposeClick(null) returns true.
    /// </summary>
    public void BackClickInMain()
    {
        if (_instance._stack.Count == 0)
        {
            GameplayManager.Instance.ShowPause();
        }
        else
        {
            if (MonoInstance<UIPlaying>.instance.ProposeClick(null))
                _instance.ProcessPopups();
        }
	}

	/// <summary>
	/// Input.GetKeyUp is true only during the frame in which Escape is released, so a caller has to
	/// call this every frame to see each press. A showing small full-screen platform view takes the
	/// press first. Otherwise the loaded scene name picks the handler, and scenes other than main
	/// and menu ignore the press.
	/// </summary>
	public void CheckBackKey()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Platform.IsFullScreenSmallShowing())
            {
                Platform.HideFullScreenSmall();
            }
            else
            {
                if (Application.loadedLevelName.Equals("main"))
                {
                    this.BackClickInMain();
                }
                else if (Application.loadedLevelName.Equals("menu"))
                {
                    this.BackClickInMenu();
                }
            }
        }
    }

    /// <summary>
    /// Drops every entry without running any popup's method. The count check only skips Clear on an
    /// empty list.
    /// </summary>
    public void PopAllFromStack()
    {
        if (_instance._stack.Count <= 0)
            return;
        _instance._stack.Clear();
    }
    #endregion

    #region [--- private functions ---]
    void AddToStackImpl(GameObject obj)
    {
        // GetType() reports the runtime type of the attached component, so a subclass of UIDialog
        // records its own name, which ProcessPopups compares with fixed names.
        string strType = string.Empty;
        if (obj.GetComponent<UIDialog>() != null) strType = obj.GetComponent<UIDialog>().GetType().ToString();

        // Without a reference camera the depth becomes the count plus one, for example 3 when two
        // entries exist. When every entry was added this way and none was removed, this is the
        // largest depth so far, so the entry is appended on top.
        float dist = _instance.CalcDistBetween(obj);
        PopupStruct newObj = new PopupStruct(obj, strType, -1f);
        // 팝업의 종류가 달라서 정렬하기가 애매한 상황이 있다..
        // 화면상에 보이는 팝업창의 순서대로 대충~ 인덱스를 넣어주자..
        if (dist == -1f) dist = _instance._stack.Count + 1;
        newObj._depth = dist;
        _instance.AddToStackImpl(newObj);
    }

    /// <summary>
    /// Keeps the list sorted ascending. An empty list, or a depth not below the current top, is
    /// appended, so an equal depth lands above its twin; only a smaller depth needs the search in
    /// InsertImpl.
    /// </summary>
    private void AddToStackImpl(PopupStruct ps)
    {
        if (_instance._stack.Count == 0)
            _instance._stack.Add(ps);
        else if (_instance._stack[_instance._stack.Count - 1]._depth <= ps._depth)
        {
            _instance._stack.Add(ps);
        }
        else
            _instance.InsertImpl(ps._depth, ps);
    }
    
    /// <summary>
    /// Vector3.Distance is never negative, so -1 can only come from the missing-camera branch.
    /// </summary>
    float CalcDistBetween(GameObject popup)
    {
        if (_instance.UIRefCam == null)
            return -1f;
        return Mathf.Abs(Vector3.Distance(popup.transform.position, _instance.UIRefCam.transform.position));
    }

    private PopupStruct PopFromStackImpl()
    {
        if (_instance._stack.Count <= 0)
            return null;
        return _instance._stack[_instance._stack.Count - 1];
    }

    /// <summary>
    /// Reads the top entry, which stays in the list, and calls the method its type name selects; an
    /// unmatched name does nothing. The shown callers reach here only with a non-empty list, so
    /// they never take the null branch.
    /// </summary>
    void ProcessPopups()
    {
        PopupStruct ps;
        ps = PopFromStack();
        if (ps == null)
        {
            CheckBackKey();
            return;
        }
        if (ps._type == "DialogBatterInfo")
            ps._obj.GetComponent<DialogBatterInfo>().HitAction();
        else if (ps._type == "DialogChange")
            ps._obj.GetComponent<DialogChange>().BackAction();
        else if (ps._type == "DialogPause")
            ps._obj.GetComponent<DialogPause>().ResumeAction();
        else if (ps._type == "DialogPitcherInfo")
            ps._obj.GetComponent<DialogPitcherInfo>().ThrowAction();
        else if (ps._type == "DialogPurchase")
            ps._obj.GetComponent<DialogPurchase>().CloseAction();
        else if (ps._type == "DialogDailyTask")
            ps._obj.GetComponent<DialogDailyTask>().Close();
        else if (ps._type == "DialogDraftSpin")
            ps._obj.GetComponent<DialogDraftSpin>().Close();
        else if (ps._type == "DialogField" )
            ps._obj.GetComponent<DialogField>().CloseAction();
        else if (ps._type == "DialogFieldLevel" )
            ps._obj.GetComponent<DialogFieldLevel>().Close();
        else if (ps._type == "DialogGetLevelUp" )
            ps._obj.GetComponent<DialogGetLevelUp>().Close();
        else if (ps._type == "DialogGetPlayer" )
            ps._obj.GetComponent<DialogGetPlayer>().Close();
        else if (ps._type == "DialogPlayerInfo" )
            ps._obj.GetComponent<DialogPlayerInfo>().Close();
        else if (ps._type == "DialogRequest" )
            ps._obj.GetComponent<DialogRequest>().Close();
        else if (ps._type == "DialogResult" )
            ps._obj.GetComponent<DialogResult>().Close();
        else if (ps._type == "DialogRules" )
            ps._obj.GetComponent<DialogRules>().Close();
        else if (ps._type == "DialogSeasonRank" )
            ps._obj.GetComponent<DialogSeasonRank>().Close();
        else if (ps._type == "DialogSwapPlayer" )
            ps._obj.GetComponent<DialogSwapPlayer>().Close();
        else if (ps._type == "DialogTeamManager" )
            ps._obj.GetComponent<DialogTeamManager>().Close();
        else if (ps._type == "DialogSetting")
            ps._obj.GetComponent<DialogSetting>().CloseAction();
        else if (ps._type == "DialogRules")
            ps._obj.GetComponent<DialogRules>().Close();
        else if (ps._type == "DialogMonthSale")
            ps._obj.GetComponent<DialogMonthSale>().CloseAction();
        else if (ps._type == "DialogWeekSale")
            ps._obj.GetComponent<DialogWeekSale>().CloseAction();
		else if (ps._type == "DialogExitGame")
			ps._obj.GetComponent<DialogExitGame>().NoAction();
		else if (ps._type == "DialogRate")
			ps._obj.GetComponent<DialogRequest>().NoAction();
		else if(ps._type == "DialogLose")
			ps._obj.GetComponent<DialogLose>().Close();
		else if( ps._type == "DialogVideoReward" )
			ps._obj.GetComponent<DialogVideoReward>().Close();
		else if( ps._type == "DialogDailyBonus" )
			ps._obj.GetComponent<DialogDailyBonus>().Close();
	}

	/// <summary>
	/// 그냥 RemoveAt이랑 다르다.
	/// 이건 메시지 처리끝난 놈 처리함수
	/// </summary>
    void RemoveImpl(GameObject objFind)
    {
        // Removes the first entry holding this object. The break must follow Remove, because
        // continuing a foreach over a List after changing it throws InvalidOperationException.
        foreach (var item in _instance._stack)
        {
            if (item._obj == objFind)
            {
                _instance._stack.Remove(item);
                break;
            }
        }
    }

    /// <summary>
    /// Same first-match removal, keyed by the recorded type name; later entries with the same name
    /// stay.
    /// </summary>
    void RemoveImpl(string strType)
    {
        foreach (var item in _instance._stack)
        {
            if (item._type == strType)
            {
                _instance._stack.Remove(item);
                break;
            }
        }
    }

    /// <summary>
    /// First-match removal by exact float equality of the depth, so the value must match exactly.
    /// </summary>
    void RemoveImpl(float depth)
    {
        foreach (var item in _instance._stack)
        {
            if ( item._depth == depth )
            {
                _instance._stack.Remove(item);
                break;
            }
        }
    }

    /// <summary>
    /// Stepwise search for the slot whose left neighbour is &lt;= depth and whose right neighbour is
    /// &gt;= depth. This is reached only when depth is below the current top, so the stack is never
    /// empty here. Example: [1,3,5], insert 2: loc=1, 3&gt;2, 1&lt;=2, so it inserts at 1 and gives
    /// [1,2,3,5].
    /// </summary>
    void InsertImpl(float depth, PopupStruct ps)
    {
        // Starts at the middle index, for example 2 for four entries, then walks one slot at a
        // time. Because the list is sorted ascending, the walk keeps one direction and stops at
        // the first fitting slot.
        int loc = _instance._stack.Count / 2;
        // Logs the count and every depth each time an out-of-order insert happens.
        Debug.Log("BKM --> stack count --> " + _instance._stack.Count);
        for (int i = 0; i < _instance._stack.Count; ++i )
        {
            Debug.Log("BKM --> index --> " + i + " --> depth is --> " + _instance._stack[i]._depth);
        }
        bool cont = true;
        while ( cont )
        {
            Debug.Log("BKM --> loc is --> " + loc);
            if( _instance._stack[loc]._depth < depth )
            {
                if (loc + 1 >= _instance._stack.Count)
                {
                    // 가장 큰놈넣어야함
                    _instance._stack.Add(ps);
                    return;
                }
                else
                {
                    // The next slot reaches the depth, so the new entry goes between loc and loc +
                    // 1.
                    if (_instance._stack[loc + 1]._depth >= depth)
                    {
                        _instance._stack.Insert(loc + 1, ps);
                        return;
                    }
                    else
                    {
                        // Moves one step toward the end: the next slot is also below depth.
                        loc += 1; // 큰쪽으로 타고 갈 것임
                        if (loc > _instance._stack.Count)
                            loc = _instance._stack.Count - 1;
                        continue;
                    }
                }
            }
            else if ( _instance._stack[loc]._depth > depth )
            {
                // The walk passed the smallest depth, so the entry goes to the front. Example:
                // [4,6,8] with 1 starts at loc 1; 6 > 1 and 4 > 1, so loc becomes 0; 4 > 1 with no
                // left neighbour, so it is inserted at 0.
                if (loc - 1 < 0)
                {
                    // 가장 작은 놈 넣어야함
                    _instance._stack.Insert(0, ps);
                    return;
                }
                else
                {
                    // 현재 위치보다 작은숫자가 있으니 크면 들어갈 수 있는 위치일지도
                    if (_instance._stack[loc - 1]._depth <= depth)
                    {
                        _instance._stack.Insert(loc, ps);
                        return;
                    }
                    // 여기서 못넣으면?
                    // 작은쪽으로 루핑 돌아야한다.
                    // 스텍의 끝까지 한 칸씩 줄여 나가면서 판단을 하면 된다.
                    loc -= 1;
                    Debug.Log("BKM --> new loc is --> " + loc);
                    if (loc < 0)
                        loc = 0;
                    continue;
                }
            }
            else
            {
                // Equal depth inserts before the existing entry. For example, [1,3,5] with 3 puts
                // the new 3 at index 1, below the old one, unlike the append path, which puts an
                // equal depth above.
                _instance._stack.Insert(loc, ps);
                return;
            }
        }
    }
    #endregion

    /// <summary>
    /// Only entries added after this call use the camera distance; depths already stored are not
    /// recomputed.
    /// </summary>
    public void SetUIReferenceCamera(GameObject cam)
    {
        _instance.UIRefCam = cam;
    }
};
