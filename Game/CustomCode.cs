/*
 * Runs a named server-side custom code routine as soon as it is constructed, sending a fixed name
 * field and passing the result to the supplied CustomCodeResponse callback.
 */
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using SimpleJSON;

using UnityEngine;

public class CustomCode {

	private com.shephertz.app42.paas.sdk.csharp.customcode.CustomCodeService customCodeService;
	private string _CustomCodeName;
	private SimpleJSON.JSONClass _jsonBody;
	private CustomCodeResponse _customCodeResponse;
	public    CustomCode(com.shephertz.app42.paas.sdk.csharp.ServiceAPI sp,string CustomCodeName, CustomCodeResponse customCodeResponse) {

		_customCodeResponse = customCodeResponse;
		_CustomCodeName=CustomCodeName;
		customCodeService = sp.BuildCustomCodeService();
		_jsonBody = new  SimpleJSON.JSONClass();
		_jsonBody.Add("name", "sampleuser");
		RunCustomJavaCode ();
		
	}	

	public void  RunCustomJavaCode()
	{
		try {
			customCodeService.RunJavaCode(_CustomCodeName,_jsonBody,_customCodeResponse);
		}
		catch (System.Exception e)
		{
			// A synchronous failure is not rethrown; its message is stored in the callback's
			// exceptionOccur field for the caller to read.
			_customCodeResponse.exceptionOccur = e.Message;
		}
	}

	
	
	
}
