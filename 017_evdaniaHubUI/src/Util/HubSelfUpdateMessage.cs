/*
 * Messenger message whose value is an EvdaniaHubVersionDto.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;
using evdania.Hub.Service;

namespace evdania.Hub.UI.Util;

internal class HubSelfUpdateMessage(EvdaniaHubVersionDto value) : ValueChangedMessage<EvdaniaHubVersionDto>(value);
