/*
 * Turns update progress reports into text and progress on DownLoadWindow. Any error code other
 * than ECODE_NONE is shown as an error and ends handling before the component type is checked.
 */
using Foundation;

public class UpdateMonitor : IMonitor
{
	public void NotifyStatus(EComponentType type, Foundation.EErrorCode code, int param)
	{
		if( code != Foundation.EErrorCode.ECODE_NONE )
		{
			DownLoadWindow.GetInit().SetErrorInfo(code);
			return;
		}
		switch( type )
		{
		case EComponentType.ECOMPONENT_TYPE_DOWNLOADER:
			DownLoadWindow.GetInit().SetInfo("正在更新资源......", param % 100);
			// param packs a part number and a percentage: param 357 shows 57% and part 4, and
			// param 1050 gives part 11, capped to 10.
			int num = param / 100 + 1;
			if(num > 10)
				num = 10;
			DownLoadWindow.GetInit().SetJinDu(" (" + num + "/10)");
			
			break;
		case EComponentType.ECOMPONENT_TYPE_COMPARATOR:
			DownLoadWindow.GetInit().SetInfo("文件MD5校验中...", 100);
            DownLoadWindow.GetInit().SetJinDu(string.Empty);
            break;
		case EComponentType.ECOMPONENT_TYPE_PATCHPARSER:
			DownLoadWindow.GetInit().SetInfo("文件结构分析中...", 100);
            DownLoadWindow.GetInit().SetJinDu(string.Empty);
            break;
		case EComponentType.ECOMPONENT_TYPE_EXECUTOR:
			DownLoadWindow.GetInit().SetInfo("正在执行文件更新: ", param % 100);
            DownLoadWindow.GetInit().SetJinDu(string.Empty);
            break;

		case EComponentType.ECOMPONENT_TYPE_FINISH:
			DownLoadWindow.GetInit().SetInfo("更新完成", 100);
			DownLoadWindow.GetInit().SetJinDu(string.Empty);
            DownLoadWindow.GetInit().UpdateComplete();
            break;
		default:
			DebugLogManager.LogError("未知的更新组件类型");
			break;
		}
	}
}
