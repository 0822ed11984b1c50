/*
 * Keeps a per-object list of named parameter values that the localization system can query through
 * ILocalizationParamsManager. Lookups match names exactly, and the first match wins. Setting a
 * value overwrites the first match or appends a new pair. By default it then asks the Localize
 * component on the same GameObject to relocalize.
 */
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public class LocalizationParamsManager : MonoBehaviour, ILocalizationParamsManager 
	{
		[System.Serializable]
		public struct ParamValue
		{
			public string Name;
			public string Value;
		}

		[UnityEngine.SerializeField]
		public List<ParamValue>			_Params = new List<ParamValue>();
		
		#region Interface
		
		public string GetParameterValue( string ParamName)
		{
			if (_Params != null)
			{
				for (int i=0, imax=_Params.Count; i<imax; ++i)
				{
					if (_Params[i].Name == ParamName)
						return _Params[i].Value;
				}
			}
			// Null means either no entry has this exact name or the list itself is null.
			return null;
		}

		public void SetParameterValue (string ParamName, string ParamValue, bool localize=true)
		{
			bool found = false;
			for (int i=0, imax=_Params.Count; i<imax; ++i)
			{
				if (_Params[i].Name == ParamName)
				{
					// ParamValue is a struct, so the indexer returns a copy. Writing it back into
					// _Params[i] is what actually stores the new value.
					ParamValue param = _Params[i];
					param.Value = ParamValue;
					_Params[i] = param;
					found = true;
					break;
				}
			}

			if (!found)
			{
				_Params.Add( new ParamValue(){ Name=ParamName, Value=ParamValue });
			}

			// Pass localize=false to set several values in a row, then call OnLocalize once at the
			// end.
			if (localize)
				OnLocalize();
		}

		public void OnLocalize()
		{
			var cmp = GetComponent<Localize>();
			if (cmp!=null)
				cmp.OnLocalize( true );
		}

		#endregion
	}
}
