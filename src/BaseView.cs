/*
 * Generic base for views that take typed input through Configure and expose a typed result through
 * GetResult. PushView hands a child view, its data and its result callback to the stack that
 * Display assigned.
 */
using System;

    public abstract class BaseView<TInputData, TOutputData> : BaseViewAbstract
    {
        protected TOutputData _result;
        protected TInputData _data;
        
        public TInputData Data { get { return _data; } }

        public virtual void Configure(TInputData data)
        {
            _data = data;
        }

        public void PushView<TPushedInputData, TPushedOutputData>(ViewEnum viewType, TPushedInputData data, Action<TPushedOutputData> callback = null, bool removeCurrentDialogFromStack = false)
        {
            _stack.Push(viewType, data, callback, removeCurrentDialogFromStack);
        }

        public override object GetResult()
        {
            return _result;
        }
    }
