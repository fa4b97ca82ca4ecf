/*
 * Installs a downloaded product package, either a zip that contains a setup.exe or an msi, by
 * relaunching the running application's own executable with administrator rights and an "install"
 * command line. It then turns the process exit code into a result dialog. Install lets only one
 * installation run at a time through a single-slot semaphore. InstallInternal then picks the zip
 * or msi path by file extension, and both paths build the argument string, start the process, wait
 * for it to exit and pass its exit code to ShowInstallationResult. If elevation is refused, the
 * user can save the package and open a mail link that carries the product name and the saved path.
 * Other failures or unsupported types can end in SaveDownloadedFile.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using evdania.Hub.UI.CLI.HubCli.InstallCommand;
using evdania.Hub.Service;
using evdania.Hub.UI.Util;
using evdania.Hub.UI.Util.Messages;
using CommunityToolkit.Mvvm.Messaging;
using MahApps.Metro.Controls;
using Microsoft.Win32;
using Ookii.Dialogs.Wpf;
using Reflection = System.Reflection.Assembly;
using TaskDialogButton = System.Windows.Forms.TaskDialogButton;
using TaskDialogCommandLinkButton = System.Windows.Forms.TaskDialogCommandLinkButton;
using TaskDialogIcon = System.Windows.Forms.TaskDialogIcon;

namespace evdania.Hub.UI.Services;

public static class InstallService
{
    /// <summary>
    /// Single-slot gate shared by every call to Install, so a second installation waits until the
    /// first one releases it.
    /// </summary>
    private static readonly SemaphoreSlim Semaphore = new(1, 1);

    internal static async Task Install(string tempFilePath, EvdaniaProductInfoDto productInfoDto,
        EvdaniaUpdateInfoDto? updateInfoDto, MetroWindow parentWindow, CancellationToken cancellationToken)
    {
        // The count is only checked for logging, and the wait below queues the caller whether or
        // not this warning was written.
        if (Semaphore.CurrentCount == 0)
            Serilog.Log.Logger.Warning("Wait for other installation to finish");

        // A cancelled token throws here while the caller is still waiting, before the try block,
        // so Release is not called for a slot that was never taken. After the slot is acquired,
        // the token is not passed on, so it cannot stop a running installation.
        await Semaphore.WaitAsync(cancellationToken);
        
        try
        {
            Serilog.Log.Logger.Information("Start installation of {Product} {Version}", productInfoDto.Name,
                productInfoDto.CurrentReleasedVersion.ToString());
            
            await InstallInternal(tempFilePath, productInfoDto, updateInfoDto, parentWindow);
        }
        finally
        {
            // Releasing in finally frees the slot even if an install path throws, for example when
            // a product name is shorter than four characters and the slice fails.
            Semaphore.Release();
        }
    }
    
    private static async Task InstallInternal(string tempFilePath,
        EvdaniaProductInfoDto productInfoDto,
        EvdaniaUpdateInfoDto? updateInfoDto,
        MetroWindow parentWindow)
    {
        // Path of the entry assembly; each install path swaps its extension for .exe so that this
        // same application is started again as the installer front end. It can be null, and each
        // path handles that differently.
        var appLocation = Reflection.GetEntryAssembly()?.Location;
        
        var extension = Path.GetExtension(tempFilePath);
        // The extension test ignores case, so both ".ZIP" and ".zip" take the zip path. Any
        // extension other than zip or msi ends in the not-supported branch.
        if (extension.Equals(".zip", StringComparison.InvariantCultureIgnoreCase))
        {
            Serilog.Log.Logger.Debug("Install from zip file");
            await InstallFromZip(tempFilePath, productInfoDto, updateInfoDto, parentWindow, appLocation);
        }
        else if (extension.Equals(".msi", StringComparison.InvariantCultureIgnoreCase))
        {
            Serilog.Log.Logger.Debug("Install from msi file");
            await InstallFromMsi(tempFilePath, productInfoDto, updateInfoDto, parentWindow, appLocation);
        }
        else
        {
            Serilog.Log.Logger.Warning("The downloaded file type of file {FileName} is not supported", tempFilePath);
            HubDialogHelper.ShowTaskDialog(Properties.Resources.Headline_Install, Properties.Resources.Title_InstallFail,
                string.Format(
                    Properties.Resources.Desc_InstallService_DownloadFileFormatNotSupported,
                    Path.GetExtension(tempFilePath)),
                TaskDialogIcon.Information, [TaskDialogButton.OK], parentWindow);
                
            // With an unsupported type, nothing is installed, and the user is offered to keep the
            // downloaded file through a save dialog.
            SaveDownloadedFile(tempFilePath, parentWindow);
        }
    }
    
    private static async Task InstallFromMsi(string tempFilePath, EvdaniaProductInfoDto productInfoDto, EvdaniaUpdateInfoDto? updateInfoDto, MetroWindow parentWindow, string? appLocation)
    {

        // The msi path needs the update info for the product name and target version, so without
        // it the method only reports the failure and returns.
        if (updateInfoDto == null)
        {
            HubDialogHelper.ShowTaskDialog(Properties.Resources.Headline_Install, Properties.Resources.Title_InstallFail,
                Properties.Resources.Desc_InstallFail_UpdateDtoNull, TaskDialogIcon.Warning,
                [TaskDialogButton.OK], parentWindow);
            
            Serilog.Log.Logger.Error("No UpdateInfoDto. Could not start install of msi");
            return;
        }

        // If the entry assembly location is null, the msi path does nothing: no process is started
        // and no dialog is shown.
        if (appLocation != null)
        {
            // The arguments read: install, the quoted msi path, the quoted update name with its
            // last four characters removed, then Major.Minor.Revision. For example, version parts
            // 3, 1 and 7 give "3.1.7". The name slice throws if the name is shorter than four
            // characters, and this line sits outside the try block, so that exception leaves the
            // method. Verb "runas" with UseShellExecute set to true asks Windows for an elevation
            // prompt.
            var startInfo = new ProcessStartInfo(Path.ChangeExtension(appLocation, ".exe"))
            {
                Arguments = $"install \"{tempFilePath}\" \"{updateInfoDto.Name[..^4]}\" " +
                            $"{updateInfoDto.NewestAvailableVersion.Major}.{updateInfoDto.NewestAvailableVersion.Minor}.{updateInfoDto.NewestAvailableVersion.Revision}",
                Verb = "runas",
                UseShellExecute = true
            };
            

            try
            {                
                Serilog.Log.Logger.Information("Starting installer with arguments: {Arguments}", startInfo.Arguments);
                
                // With shell execute, Process.Start can return null when no new process is
                // created. That case is only logged here, and no dialog is shown.
                var proc = Process.Start(startInfo);
                if (proc == null)
                {
                    Serilog.Log.Logger.Warning("Could not start installer");
                    return;
                }

                // Waits for the elevated installer to exit with no timeout and no cancellation, so
                // the semaphore slot stays taken until it ends.
                await proc.WaitForExitAsync();

                // The exit code is cast straight to InstallCliExitCodes, and any value without a
                // matching member falls to the default case. The update name is preferred and the
                // product name is used only when the update name is null.
                ShowInstallationResult((InstallCliExitCodes)proc.ExitCode, 
                    updateInfoDto.Name ?? productInfoDto.Name, parentWindow);
            }
            catch (Win32Exception ex) 
            {
                // A Win32Exception is what Process.Start throws when the elevation prompt is
                // declined or the executable cannot be launched with the runas verb.
                Serilog.Log.Logger.Warning(ex, "Could not run installation process");
                
                // The result is true only when the clicked button's text matches the send-mail
                // command link, ignoring case. Cancel or closing the dialog gives false through
                // the ?? fallback.
                if(HubDialogHelper.ShowTaskDialog(Properties.Resources.Headline_Install, Properties.Resources.Title_InstallFail,
                    Properties.Resources.InstallService_Install_Fail_NoAdminRights, TaskDialogIcon.Information, [TaskDialogButton.Cancel, 
                        new TaskDialogCommandLinkButton(Properties.Resources.SettingsViewModel_InstallUpdate_SendEMailButtonText,
                            Properties.Resources.SettingsViewModel_InstallUpdate_SendEMailButtonDesc, true, true)], 
                    parentWindow).Text?.Equals(Properties.Resources.SettingsViewModel_InstallUpdate_SendEMailButtonText, 
                        StringComparison.InvariantCultureIgnoreCase) ?? false)
                {
                    var dlg = new VistaSaveFileDialog
                    {
                        Filter = "msi|*.msi",
                        FileName = Path.GetFileName(tempFilePath)
                    };
                    
                    if (dlg.ShowDialog(parentWindow) == true)
                    {
                        // File.Move throws if the target exists, so a file the user chose to
                        // overwrite is deleted first.
                        if (File.Exists(dlg.FileName))
                            File.Delete(dlg.FileName);
                        
                        // Display name for the mail: the name without its last four characters, a
                        // space, then Major.Minor.Revision. The update info is used when present,
                        // otherwise the product's current released version.
                        var fullProductName = updateInfoDto != null
                            ? $"{updateInfoDto.Name?[..^4]} {updateInfoDto.NewestAvailableVersion.Major}." +
                              $"{updateInfoDto.NewestAvailableVersion.Minor}.{updateInfoDto.NewestAvailableVersion.Revision}"
                            : $"{productInfoDto.Name[..^4]} {productInfoDto.CurrentReleasedVersion.Major}."
                              + $"{productInfoDto.CurrentReleasedVersion.Minor}.{productInfoDto.CurrentReleasedVersion.Revision}";

                        // The temp file is moved rather than copied, so after this step the
                        // download exists only at the chosen location.
                        File.Move(tempFilePath, dlg.FileName);

                        // Fills the mail text resource with the URL-encoded product name and saved
                        // path, and opens the result through the shell. UrlEncode turns spaces
                        // into '+', and these are replaced with %20 so the product name keeps its
                        // spaces when decoded.
                        Process.Start(new ProcessStartInfo(string.Format(Hub.UI.Properties.Resources.InstallService_Install_MailTextAdmin, 
                                System.Web.HttpUtility.UrlEncode(fullProductName).Replace("+", "%20"),
                                System.Web.HttpUtility.UrlEncode(dlg.FileName)))
                        {
                            UseShellExecute = true
                        });
                    }
                }
            }
            catch (Exception ex) 
            {
                // Any other failure, such as an invalid path or an I/O error, only offers to save
                // the downloaded msi.
                Serilog.Log.Logger.Error(ex, "Could not run installation process with unknown error");

                if(HubDialogHelper.ShowTaskDialog(Properties.Resources.Headline_Install, Properties.Resources.Title_InstallFailed,
                    Properties.Resources.Desc_InstallFailed, TaskDialogIcon.Warning, [TaskDialogButton.OK, 
                        new TaskDialogCommandLinkButton(Properties.Resources.ButtonText_Save)], 
                        parentWindow).Text?.Equals(Properties.Resources.ButtonText_Save, 
                            StringComparison.InvariantCultureIgnoreCase) ?? false)
                {
                    SaveDownloadedFile(tempFilePath, parentWindow);
                }
            }
        }
    }

    private static async Task InstallFromZip(string tempFilePath, EvdaniaProductInfoDto productInfoDto, EvdaniaUpdateInfoDto? updateInfoDto, MetroWindow parentWindow, string? appLocation)
    {            
        try
        {                
            // Fixed extraction folder under the user's temp path, shared by every zip
            // installation.
            var tempFolderPath = Path.Combine(Path.GetTempPath(), "EvdaniaHub");
            Serilog.Log.Logger.Verbose("Temp folder is {TempFolder}", tempFolderPath);
                
            // The old folder is removed first because ZipFile.ExtractToDirectory fails when an
            // extracted file already exists, and leftover files from an earlier package could also
            // be picked up by the setup.exe search.
            if (Directory.Exists(tempFolderPath))
            {
                Serilog.Log.Logger.Debug("Deleting temp folder {TempFolder}", tempFolderPath);
                Directory.Delete(tempFolderPath, true);
            }
                
            Serilog.Log.Logger.Debug("Extracting zip file {TempFilePath} to {TempFolder}", tempFilePath, tempFolderPath);
            ZipFile.ExtractToDirectory(tempFilePath, tempFolderPath);
            Serilog.Log.Logger.Verbose("Zip file extracted");
                
            // Searches all subfolders for a file named setup.exe, and only the first match is
            // used. The file system order decides which one that is when several exist.
            var foundExes = Directory.GetFiles(tempFolderPath, "setup.exe", SearchOption.AllDirectories);
            if (foundExes.Any())
            {
                Serilog.Log.Logger.Debug("Found setup.exe in {TempFolder}", tempFolderPath);
                
                var exe = foundExes.First();
                // Path.ChangeExtension returns null for a null location, and ThrowIfNull then
                // throws into the outer catch, which shows the unexpected-error dialog.
                var exePath = Path.ChangeExtension(appLocation, ".exe");
                ArgumentNullException.ThrowIfNull(exePath, nameof(exePath));
                
                // The name is wrapped in quotes here, unlike the msi path, because this string is
                // inserted directly into the arguments. The version comes from the product's
                // current released version, not from the update info. The same quoted string is
                // reused later in the mail text, where the quotes are URL-encoded.
                var fullProductName = $"\"{productInfoDto.Name[..^4]}\" "
                                      + $"{productInfoDto.CurrentReleasedVersion.Major}.{productInfoDto.CurrentReleasedVersion.Minor}." +
                                      $"{productInfoDto.CurrentReleasedVersion.Revision}";
                    
                // Produces arguments such as: install "…\setup.exe" "Name" 3.1.7, with a trailing
                // space. The executable is this application, started elevated through the shell.
                var startInfo = new ProcessStartInfo(exePath)
                {
                    Arguments = $"install \"{exe}\" {fullProductName} ",
                    Verb = "runas",
                    UseShellExecute = true
                };
                    
                try
                {                        
                    Serilog.Log.Logger.Information("Starting installation process with elevated rights");
                    var proc = Process.Start(startInfo);
                    // Unlike the msi path, a null process here also shows a failure dialog before
                    // returning.
                    if (proc == null)
                    {
                        Serilog.Log.Logger.Error("Could not start the installation process with elevated rights");
                        HubDialogHelper.ShowTaskDialog(Properties.Resources.Headline_Install, 
                            Properties.Resources.Title_InstallFail, 
                            Properties.Resources.Desc_Install_Failed,
                            TaskDialogIcon.Warning, [TaskDialogButton.OK], parentWindow);

                        return;
                    }
                        
                    Serilog.Log.Logger.Debug("Waiting for installation process to exit");
                    await proc.WaitForExitAsync();

                    // The result dialog prefers the update name, falls back to the product name,
                    // and keeps any trailing characters that were sliced off for the arguments.
                    ShowInstallationResult((InstallCliExitCodes)proc.ExitCode,
                        updateInfoDto?.Name ?? productInfoDto.Name, parentWindow);

                }
                catch (Win32Exception ex) 
                {
                    // Same elevation-refused handling as the msi path, but the save dialog offers
                    // a zip filter and moves the original downloaded zip, not the extracted
                    // setup.exe.
                    Serilog.Log.Logger.Error(ex, "Could not start process elevated");
                        
                    if(HubDialogHelper.ShowTaskDialog(Properties.Resources.Headline_Install, Properties.Resources.Title_InstallFail,
                        Properties.Resources.InstallService_Install_Fail_NoAdminRights, TaskDialogIcon.Information, [TaskDialogButton.Cancel, 
                            new TaskDialogCommandLinkButton(Properties.Resources.SettingsViewModel_InstallUpdate_SendEMailButtonText,
                                Properties.Resources.SettingsViewModel_InstallUpdate_SendEMailButtonDesc, true, true)], 
                        parentWindow).Text?.Equals(Properties.Resources.SettingsViewModel_InstallUpdate_SendEMailButtonText, 
                            StringComparison.InvariantCultureIgnoreCase) ?? false)
                    {
                        var dlg = new VistaSaveFileDialog
                        {
                            Filter = "zip|*.zip",
                            FileName = Path.GetFileName(tempFilePath)
                        };
                        
                        if (dlg.ShowDialog(parentWindow) == true)
                        {
                            if (File.Exists(dlg.FileName))
                                File.Delete(dlg.FileName);
                            
                            Serilog.Log.Logger.Information("Moving zip file to {FileName}", dlg.FileName);
                            File.Move(tempFilePath, dlg.FileName);

                            Process.Start(new ProcessStartInfo(string.Format(Hub.UI.Properties.Resources.InstallService_Install_MailTextAdmin, 
                                System.Web.HttpUtility.UrlEncode(fullProductName).Replace("+", "%20"),
                                System.Web.HttpUtility.UrlEncode(dlg.FileName)))
                            {
                                UseShellExecute = true
                            });
                        }
                    }
                }
                catch (Exception ex) 
                {
                    // In the zip path, an unknown error only shows a dialog, and the downloaded
                    // file is not offered for saving.
                    Serilog.Log.Logger.Error(ex, "Could not start process elevated with unknown error");
                    
                    HubDialogHelper.ShowTaskDialog(Properties.Resources.Headline_Install, 
                        Properties.Resources.Title_InstallFail,
                        Properties.Resources.Desc_Install_FailedUnknownError,
                        TaskDialogIcon.Warning, [TaskDialogButton.OK],
                        parentWindow);
                }
            }
            else
            {
                // A zip without any setup.exe cannot be installed. The user may save it instead,
                // and only then is the extraction folder removed.
                Serilog.Log.Logger.Error("No setup.exe found in downloaded zip");
                
                if(HubDialogHelper.ShowTaskDialog(Properties.Resources.Headline_Install, 
                    Properties.Resources.Title_InstallFailed,
                    Properties.Resources.Desc_Install_FailedNoSetupExeFound,
                    TaskDialogIcon.Error, [TaskDialogButton.OK, 
                    new TaskDialogCommandLinkButton(Properties.Resources.ButtonText_Copy)], 
                    parentWindow).Text?.Equals(Properties.Resources.ButtonText_Copy, 
                        StringComparison.InvariantCultureIgnoreCase) ?? false)
                {
                    Serilog.Log.Logger.Information("Save downloaded file from {TempFilePath}", tempFilePath);
                    SaveDownloadedFile(tempFilePath, parentWindow);

                    // A failure to clean up the extraction folder is only logged, because the
                    // download has already been handled by this point.
                    try
                    {
                        if(Directory.Exists(tempFolderPath))
                            Directory.Delete(tempFolderPath, true);
                    }
                    catch(Exception ex)
                    {
                        Serilog.Log.Logger.Warning(ex, "Could not delete temp folder {Path}", tempFolderPath);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Catches extraction errors, a missing executable path, errors from the search, and
            // anything else raised outside the inner try.
            Serilog.Log.Logger.Error(ex, "Unexpected error while extracting or installing exe");
            HubDialogHelper.ShowTaskDialog(Properties.Resources.Headline_Install, Properties.Resources.Title_InstallFail_Canceled,
                Properties.Resources.Desc_InstallFail_UnexpectedError, TaskDialogIcon.Warning, [TaskDialogButton.OK], parentWindow);
        }
    }

    /// <summary>
    /// Maps the installer's exit code to a dialog title, text and icon, with the product name
    /// inserted into the text. It then requests product detection and shows the dialog.
    /// </summary>
    private static void ShowInstallationResult(InstallCliExitCodes exitCode, string name, MetroWindow parentWindow)
    {
        string descText;
        string title;
        TaskDialogIcon taskDialogIcon;
        switch (exitCode)
        {
            case InstallCliExitCodes.Success:
                descText = string.Format(Hub.UI.Properties.Resources.InstallationResult_Text_Success, name);
                title = Hub.UI.Properties.Resources.InstallationResult_Header_Success;
                taskDialogIcon = TaskDialogIcon.Information;
                break;
            case InstallCliExitCodes.InvalidArguments:
                descText = string.Format(Hub.UI.Properties.Resources.InstallationResult_Text_UnexpectedError, name);
                title = Hub.UI.Properties.Resources.InstallationResult_Header_Failed;
                taskDialogIcon = TaskDialogIcon.Error;
                break;
            case InstallCliExitCodes.IsNotAdmin:
                descText = string.Format(Hub.UI.Properties.Resources.InstallationResult_Text_IsNotAdmin, name);
                title = Hub.UI.Properties.Resources.InstallationResult_Header_Failed;
                taskDialogIcon = TaskDialogIcon.ShieldErrorRedBar;
                break;
            case InstallCliExitCodes.FileNotFound:
                descText = string.Format(Hub.UI.Properties.Resources.InstallationResult_Text_FileNotFound, name);
                title = Hub.UI.Properties.Resources.InstallationResult_Header_Failed;
                taskDialogIcon = TaskDialogIcon.Warning;
                break;
            case InstallCliExitCodes.ProcessStartFailed:
                descText = string.Format(Hub.UI.Properties.Resources.InstallationResult_Text_ProcessStartFailed, name);
                title = Hub.UI.Properties.Resources.InstallationResult_Header_Failed;
                taskDialogIcon = TaskDialogIcon.Warning;
                break;
            case InstallCliExitCodes.ProcessExitCode:
                descText = string.Format(Hub.UI.Properties.Resources.InstallationResult_Text_ProcessUnexpectedError, name);
                title = Hub.UI.Properties.Resources.InstallationResult_Header_Failed;
                taskDialogIcon = TaskDialogIcon.Warning;
                break;
            case InstallCliExitCodes.UnknownError:
                descText = string.Format(Hub.UI.Properties.Resources.InstallationResult_Text_UnknownError, name);
                title = Hub.UI.Properties.Resources.InstallationResult_Header_Failed;
                taskDialogIcon = TaskDialogIcon.Error;
                break;
            // An InstallationCheckFailed exit still gets the success title and the information
            // icon, whichever branch below is taken.
            case InstallCliExitCodes.InstallationCheckFailed:

                // This is a case-sensitive substring test. A name containing that text gets the
                // plain success message, and any other name gets the check-failed message.
                if(name.Contains("KOSTRA"))
                {
                    descText = string.Format(Hub.UI.Properties.Resources.InstallationResult_Text_Success, name);
                    title = Hub.UI.Properties.Resources.InstallationResult_Header_Success;
                    taskDialogIcon = TaskDialogIcon.Information;
                }
                else
                {
                    descText = string.Format(Hub.UI.Properties.Resources.InstallationResult_Text_InstallationCheckFailed, name);
                    title = Hub.UI.Properties.Resources.InstallationResult_Header_Success;
                    taskDialogIcon = TaskDialogIcon.Information;
                }
                break;
            default:
                descText = string.Format(Hub.UI.Properties.Resources.InstallationResult_Text_Default, name);
                title = Hub.UI.Properties.Resources.InstallationResult_Header_Failed;
                taskDialogIcon = TaskDialogIcon.Warning;
                break;
        }
                
        // WeakReferenceMessenger delivers the message synchronously to its registered recipients,
        // so the installed-product detection request is sent before the modal dialog below blocks.
        // It is sent for every exit code, including failures.
        WeakReferenceMessenger.Default.Send(new RunProductDetectionMessage(true));
                
        // The title serves as both the dialog headline and its caption.
        HubDialogHelper.ShowTaskDialog(title, title, descText, taskDialogIcon, [TaskDialogButton.OK], parentWindow);

    }

    /// <summary>
    /// Lets the user keep a downloaded package by moving it from its temp path to a chosen file. If
    /// the dialog is cancelled, the file stays where it is.
    /// </summary>
    private static void SaveDownloadedFile(string tempFilePath, Window parentWindow)
    {
        // The filter comes from a resource with the file's extension inserted, for example ".zip",
        // so the dialog matches the downloaded type.
        var dlg = new VistaSaveFileDialog
        {
            FileName = Path.GetFileName(tempFilePath),                
            Filter = string.Format(Hub.UI.Properties.Resources.EvdaniaHubProductViewModel_Install_SaveFileDialogFilter,  
                Path.GetExtension(tempFilePath))
        };
    
        if (dlg.ShowDialog(parentWindow) == true)
        {
            // An existing target is deleted first because File.Move does not overwrite.
            if (File.Exists(dlg.FileName))
                File.Delete(dlg.FileName);
                        
            File.Move(tempFilePath, dlg.FileName);
        }
    }
}
