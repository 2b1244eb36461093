/*
 * Runs one check per module type in Parts, reaching each type's nested __CEvent__ and __CMutex__
 * classes by name through reflection and calling them through dynamic, so members resolve at run
 * time. The event must answer 0 from a zero-timeout Wait before Set and 1 after it. The mutex must
 * be acquired with 1, and IsNull must give 1 for null and 0 for any object.
 */
using System;
using Xunit;

// J18, every part: the generated __CEvent__ and __CMutex__ wrappers and IsNull answer 1 or 0.
public class WrapperTests
{
    public static TheoryData<Type> Parts => new TheoryData<Type>
    {
        typeof(UserModule_CRESTRON_CONSTRUCT_HELPER_CEVO_MEDIA_PLAYER_PAGE_CONTENT_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_CEVO_MEDIA_PLAYER_PAGE_CONTENT_V1_0_0),
        typeof(UserModule_CRESTRON_CONSTRUCT_HELPER_DYNAMIC_IMAGE_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_DYNAMIC_IMAGE_V1_0_0),
        typeof(UserModule_CRESTRON_CONSTRUCT_HELPER_CEVO_VOLUME_POPUP_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_CEVO_VOLUME_POPUP_V1_0_0),
        typeof(UserModule_CRESTRON_CONSTRUCT_HELPER_BACKGROUND_IMAGE_MANAGER_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_BACKGROUND_IMAGE_MANAGER_V1_0_0),
        typeof(UserModule_CRESTRON_CONSTRUCT_HELPER_PRESENTATION_ROUTER_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_PRESENTATION_ROUTER_V1_0_0),
        typeof(UserModule_CRESTRON_HELPER_NVX_ROUTER_V1_0_0.UserModuleClass_CRESTRON_HELPER_NVX_ROUTER_V1_0_0),
    };

    [Theory]
    [MemberData(nameof(Parts))]
    public void J18_WrappersAndIsNullAnswerOneOrZero(Type part)
    {
        dynamic signal = Activator.CreateInstance(part.GetNestedType("__CEvent__"));
        Assert.Equal(0, signal.Wait(0));
        Assert.Equal(1, signal.Set());
        Assert.Equal(1, signal.Wait(0));
        Assert.Equal(1, signal.Reset());
        signal.Close();

        dynamic mutex = Activator.CreateInstance(part.GetNestedType("__CMutex__"));
        Assert.Equal(1, mutex.WaitForMutex());
        mutex.ReleaseMutex();
        mutex.Close();

        // IsNull is called on a started module, while the wrappers are created directly without
        // one.
        dynamic module = Host.Start(part);
        Assert.Equal(1, module.IsNull(null));
        // The Type instance itself serves as the non-null argument; any object would do.
        Assert.Equal(0, module.IsNull(part));
    }
}
